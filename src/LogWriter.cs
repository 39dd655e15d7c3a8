using System;
using System.IO;
using System.Text;

/// <summary>
/// Appends log lines to one file a day, "yyyy-MM-dd.log" under _pathRoot (the names the log upload
/// panel lists). LogUploadHelper closes the live file to read it and reopens _streamWriter itself.
/// </summary>
public class LogWriter
{
    public string _pathRoot;

    public string _fileName;

    public FileStream _streamWriter;

    /// <summary>
    /// Set while the live file is closed for an upload: lines are dropped rather than reopening it.
    /// </summary>
    public bool UploadLogFlag;

    private object _lock = new object();

    public LogWriter(string pathRoot)
    {
        _pathRoot = pathRoot;
        _fileName = Path.Combine(_pathRoot, DateTime.Now.ToString("yyyy-MM-dd") + ".log").Replace('\\', '/');
    }

    public void WriteLine(string line)
    {
        lock (_lock)
        {
            try
            {
                if (_streamWriter == null)
                {
                    if (UploadLogFlag)
                    {
                        return;
                    }
                    Directory.CreateDirectory(_pathRoot);
                    _streamWriter = new FileStream(_fileName, FileMode.Append);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(line + "\n");
                _streamWriter.Write(bytes, 0, bytes.Length);
                _streamWriter.Flush();
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }

    public void CloseWriter()
    {
        lock (_lock)
        {
            if (_streamWriter != null)
            {
                _streamWriter.Close();
                _streamWriter = null;
            }
        }
    }
}
