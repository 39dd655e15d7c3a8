/// <summary>
/// Named debug values that add themselves to DebugConsole's watch list from the constructor and
/// leave it through UnRegister, which removes them by Name. The two-argument constructor registers
/// first and stores the value afterwards. ToString shows "&lt;null&gt;" when no value is held.
/// WatchVar&lt;T&gt; adds a typed Value whose getter casts the stored object back to T.
/// </summary>
public abstract class WatchVarBase
{
    public WatchVarBase(string name, object val) : this(name) { m_value = val; }
    public WatchVarBase(string name)
    {
        Name = name;
        Register();
    }

    public string Name { get; private set; }
    public void Register() { DebugConsole.RegisterWatchVar(this); }
    public void UnRegister() { DebugConsole.UnRegisterWatchVar(Name); }

    public object ObjValue { get { return m_value; } }
    public object m_value;
    public override string ToString()
    {
        if (m_value == null)
        {
            return "<null>";
        }
        return m_value.ToString();
    }
}

public class WatchVar<T> : WatchVarBase
{
    public WatchVar(string name) : base(name) { }
    public WatchVar(string name, T val) : base(name, val) { }

    public T Value
    {
        get { return (T)m_value; }
        set { m_value = value; }
    }
}
