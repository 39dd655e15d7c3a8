/*
 * Callback signatures for network connection, logging, timers and incoming protocol data;
 * OnRecvJokerProtocol gets the buffer by ref and returns an int, and OnTimerDelegate's millisecond
 * defaults to 0.
 */
using System;

public delegate void OnConnectFailedDelegate(int connnectId);

public delegate void OnConnectedDelegate(int connnectId);

public delegate void OnDisConnectedDelegate(int connectId, string str);

public delegate void OnLogDelegate(string str);

public delegate int OnRecvJokerProtocol(ProtocolHandler.Head head, JokerProtocol pro, ref byte[] buffer, int size);

public delegate bool OnRecvLotusMessageDelegate(IntPtr ptr, int length);

public delegate void OnTimerDelegate(int currCount, float millisecond = 0);
