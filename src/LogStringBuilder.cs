/*
 * Collects formatted log text only for messages at or above the current global log level, and
 * creates the underlying StringBuilder on the first append that passes that check. Until then,
 * Length and Capacity read as 0, their setters do nothing, and ToString returns null.
 */
using System.Text;

public class LogStringBuilder
{

	/// <summary>
	/// Stays null until an AppendFormat call passes the level check, so a builder used only for
	/// filtered-out levels never allocates.
	/// </summary>
	private StringBuilder stringBuilder;

	public LogStringBuilder()
	{
	}

	public int Length 
	{
		get
		{
			if (this.stringBuilder != null)
			{
			   return this.stringBuilder.Length;
			}
			return 0;
		}
		set
		{
			if (this.stringBuilder != null)
			{
				this.stringBuilder.Length = value;
			}
		}
	}

	public int Capacity
	{
		get
		{
			if (this.stringBuilder != null)
			{
			  return this.stringBuilder.Capacity;
			}
			return 0;
		}
		set
		{
			if (this.stringBuilder != null)
			{
				this.stringBuilder.Capacity = value;
			}
		}
	}
	

	public string ToString()
	{
		if(this.stringBuilder != null)
		{
			return this.stringBuilder.ToString();
		}
		return null;
	}
	
	public void AppendFormat(ELogLevel level, string format, object arg0)
    {
		 if (level < Log.GetInstance()._logLevel) return;
		 if (this.stringBuilder == null)
		 {
			 // Initial capacity is twice the format length, so a 20-character format starts at 40
			 // characters; later appends grow it as needed.
			 this.stringBuilder = new StringBuilder(format.Length * 2);
		 }
         this.stringBuilder.AppendFormat(format, arg0);
    }
	public void AppendFormat(ELogLevel level, string format, object arg0, object arg1)
    {
		if (level < Log.GetInstance()._logLevel) return;
		if (this.stringBuilder == null)
		{
			this.stringBuilder = new StringBuilder(format.Length * 2);
		}
		this.stringBuilder.AppendFormat(format, arg0, arg1);
    }
	
	public void AppendFormat(ELogLevel level, string format, params object[] args)
    {
		if (level < Log.GetInstance()._logLevel) return;
		if (this.stringBuilder == null)
		{
			this.stringBuilder = new StringBuilder(format.Length * 2);
		}
        this.stringBuilder.AppendFormat(format, args);
    }
	
}
