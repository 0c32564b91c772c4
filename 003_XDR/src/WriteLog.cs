/*
 * Appends timestamped, prefixed log lines to one file, opened on first use and held in static
 * fields until OnDestroy closes it. writeStringToFile opens the file through Start when needed, so
 * callers need not call Start first. Log, LogWarning and LogError differ only in the prefix they
 * add. The file name carries the date and hour at opening time, and that same file keeps receiving
 * lines until it is closed and reopened.
 */
using UnityEngine;
using System;
using System.IO;
using Logger = Flush.Components.Logger;

public class WriteLog{
	public static FileStream _file;
	public static StreamWriter _sw;

	// level all
	static int _level = Logger.Level_All;
	
	static bool _time = true;
	static string _strLog = "log : ";
	static string _strWarning = "warning : ";
	static string _strError = "error : ";
	
	public static void Start()
	{
		// Every call resets Level to all and turns timestamps on, even when the file is already
		// open.
		Level = Logger.Level_All;
		PrintTime = true;

		if( _file == null )
		{
			string file = pathForDocumentsFile( GetFileName() );
			
			// Append mode keeps earlier lines when a file with the same name already exists.
			_file = new FileStream( file, FileMode.Append, FileAccess.Write );
			_sw = new StreamWriter( _file );
		}
	}
	
	public static void OnDestroy()
	{
		if( _sw != null )
		{
			// Closing the writer flushes its buffered text. Without AutoFlush, lines may reach
			// disk only when the buffer fills or here.
			_sw.Close();
			_sw = null;
		}
		
		if( _file != null )
		{
			_file.Close();
			_file = null;
		}
	}
	
	public static int Level
	{
        get
        {
            return _level;
        }
		set
		{
			_level = value;
			// Only None and All change anything. None blanks the three prefixes and All restores
			// them, while Error and Warning keep the current prefixes. Level does not stop any
			// call from being written.
			switch(_level)
			{
			    case Logger.Level_None:
				    _strLog = string.Empty;
				    _strWarning = string.Empty;
				    _strError = string.Empty;
				    break;
			    case Logger.Level_Error:
				    break;
			    case Logger.Level_Warning:
				    break;
			    case Logger.Level_All:
				    _strLog = "log : ";
				    _strWarning = "warning : ";
				    _strError = "error : ";
				    break;
			    default:
				    break;
			}
		}
	}
	
	public static bool PrintTime
	{
		get
		{
			return _time;
		}
		
		set
		{
			_time = value;
		}
	}
	
	public static string GetPrintTime()
	{
		if( PrintTime )
		{
			// Produces a 24-hour local time prefix such as "14:05:09 : ".
			return DateTime.Now.ToString("HH:mm:ss") + " : ";
		}
		return string.Empty;
	}

	public static string GetFileName()
	{
		// The stamp runs from year to hour, so files opened in different hours get different
		// names.
		return "brileLia_" + DateTime.Now.ToString("yyyyMMddHH") + ".log";
	}

	public static void writeStringToFile(object str)
	{
		if( _file == null )
		{
			Start();
		}
		
		if( _sw != null )
		{
			_sw.WriteLine(str);
		}
	}
	
	public static string pathForDocumentsFile(string filename)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// On iOS, this drops the last five characters of dataPath and then its last path
			// segment, and puts the file in a Documents folder there.
			string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
			path = path.Substring(0, path.LastIndexOf('/'));
			
			return Path.Combine( Path.Combine( path, "Documents" ), filename);
		}
		else if( Application.platform == RuntimePlatform.Android )
		{
			// On Android the file goes into the parent folder of persistentDataPath; on other
			// platforms it goes into the parent folder of dataPath.
			string path = Application.persistentDataPath;
			path = path.Substring(0, path.LastIndexOf('/'));

			return Path.Combine( path, filename);
		}
		else
		{
			string path = Application.dataPath;
			path = path.Substring(0, path.LastIndexOf('/'));
			
			return Path.Combine( path, filename);
		}
	}
	
	public static void Log( object arg )
	{
		writeStringToFile(GetPrintTime()+_strLog+arg );
	}
	
	public static void LogWarning( object arg ) 
	{
		writeStringToFile(GetPrintTime()+_strWarning+arg );
	}
	
	public static void LogError( object arg ) 
	{
		writeStringToFile(GetPrintTime()+_strError+arg );
	}
}
