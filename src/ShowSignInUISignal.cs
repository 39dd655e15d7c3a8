/*
 * Parameterless StrangeIoC signal; listeners receive no data when it is dispatched.
 */
using UnityEngine;
using strange.extensions.signal.impl;

	public class ShowSignInUISignal : Signal {} 
