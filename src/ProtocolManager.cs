/*
 * A lazily created singleton that maps message ids to protocol instances and holds a
 * ProtocolConfig, which Init loads.
 */
using System.Collections.Generic;
using System.Linq;

public class ProtocolManager
{
    private readonly Dictionary<int, JokerProtocol> _newProtocol = new Dictionary<int, JokerProtocol>();
    private static ProtocolManager _instance;
    private ProtocolConfig _config;

    public T GetProtocol<T>() where T : JokerProtocol
    {
        // Returns the first registered instance of T in dictionary enumeration order, or null.
        // With several matches, which one is returned follows that order.
        return _newProtocol.Select(jokerProtocol => jokerProtocol.Value).FirstOrDefault(protocol => protocol is T) as T;
    }
    
    public List<T> GetProtocolList<T>() where T : JokerProtocol
    {
        return _newProtocol.Select(jokerProtocol => jokerProtocol.Value).OfType<T>().ToList();
    }

    public Dictionary<int, JokerProtocol>.ValueCollection GetAllProtocol()
    {
        // Returns the dictionary's live value view, so adding or removing entries while it is
        // being enumerated throws.
        return _newProtocol.Values;
    }

    public JokerProtocol GetProtocol(int msgId)
    {
        if(_newProtocol.ContainsKey(msgId))
            return _newProtocol[msgId];
        return null;
    }

    public void AddPro(int msgId, JokerProtocol protocol)
    {
        // Registering an id again replaces the earlier protocol without an error.
        _newProtocol[msgId] = protocol;
    }

    public void RemovePro(int msgId)
    {
        if (_newProtocol.ContainsKey(msgId))
        {
            _newProtocol.Remove(msgId);
        }
    }

    public ProtocolConfig GetConfig()
    {
        // Returns null until Init has run.
        return _config;
    }
    
    public static ProtocolManager Instance()
    {
        // Creates the instance on first call; Init must still be called to load the config.
        if( _instance == null)
            _instance = new ProtocolManager();
        return _instance;
    }

    public bool Init()
    {
        _config = new ProtocolConfig();
        _config.LoadCfg();
        return true;
    }

    public void Uninit()
    {
    }
}
