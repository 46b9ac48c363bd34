/*
 * Appends error lines to a dated log file. A single instance, created on the first getInstance
 * call, creates the log directory if needed and fixes the file path once from the log settings.
 * The date in the file name is therefore that of the first getInstance call.
 */
using System;
using System.Web;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace TechSDK {
	
	public class LogWriter {
		
		private static LogWriter instance = null;
		private static string path = "";
		
		public LogWriter()
		{
			Dictionary<string, object> configs = Constant.getLogConfig();
			
			path = configs["log_path"].ToString().Trim();
			if (!Directory.Exists(path))
			    Directory.CreateDirectory(path);
			
			path = Path.Combine(path, this.getFileName(configs["log_filename"].ToString()));
		}
		
	    private string getFileName(string filename)
		{
		    List<string> parts = filename.Split('.').ToList();
		    string ext = "";
		    
		    if(parts.Count > 1){
		        ext =  "." + parts[parts.Count-1];
		        parts.RemoveAt(parts.Count-1);
		    }else{
		       ext = "";
		    }
		    
		    // Example: "tech-api-error.log" becomes "tech-api-error_yyyy-MM-dd.log" with today's
		    // date. A name without a dot gets the date and no extension, and "a.b.log" keeps "a.b"
		    // before the date.
		    return String.Join(".", parts.ToArray()) + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ext;
		}
		
		
		// return a object instance
		public static LogWriter getInstance()
		{
			if (instance == null)
					instance = new LogWriter();

			return instance;
		}
		
		
		public void log(string message, int code)
		{
			File.AppendAllText(path, "[" + DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + "] Error(" + code + "): " + message + "\r\n");
		}
		
		
		// Return write log path
		public string getPath()
		{
			return path;
		}
	}
}
