using System;
using System.IO;
using System.Collections.Generic;
using System.Web;

namespace TechSDK {
	public class Constant {
		
		public const string MODE_LIVE = "live";
		public const string MODE_SANDBOX = "sandbox";
		
		private static string mode = MODE_SANDBOX;
		private static Dictionary<string, string> endpoint = new Dictionary<string, string>{
			{MODE_LIVE, "https://service.sms.example"},
			{MODE_SANDBOX, "https://sandbox.sms.example"}
		};
		private static int connectTimeout = 30;
		private static bool enableLog = true;
		/// <summary>
		/// Evaluated when the class is first touched, so that first use must happen inside a web
		/// request or HttpContext.Current is null.
		/// </summary>
		private static string logPath = HttpContext.Current.Server.MapPath("/logs/");
		private static string logFileName = "tech-api-error.log";
		private static bool cache = true;
		
		// systems configs
		public static void configs(Dictionary<string, object> configs)
		{
		    Dictionary<string, object> sets = new Dictionary<string, object>{
		        {"mode", mode},
		        {"connect_timeout", connectTimeout},
		        {"enable_log", enableLog},
		        {"log_path", logPath},
		        {"log_filename", logFileName},
		        {"enable_cache", cache}
		    };
		
		    // Missing keys are filled from current values, so callers pass only what they change;
		    // note this adds entries to the caller's dictionary.
		    foreach(KeyValuePair<string, object> item in sets){
				if(!configs.ContainsKey(item.Key))
				    configs.Add(item.Key, item.Value);
			}
			
			// An unknown mode is ignored and the previous mode kept, so getEndpoint always finds a
			// key.
			_setMode(configs["mode"].ToString());
			// A non-numeric timeout throws FormatException here, after mode has already been
			// applied.
			connectTimeout = int.Parse(configs["connect_timeout"].ToString());
			enableLog = Convert.ToBoolean(configs["enable_log"]);
			// A log path that does not exist is ignored and the old path kept, unlike LogWriter
			// which creates missing folders.
			logPath = Directory.Exists(configs["log_path"].ToString()) ? configs["log_path"].ToString() : logPath;
		    cache = Convert.ToBoolean(configs["enable_cache"]);
		    // Set last, so a bad value in an earlier key throws before this is applied.
		    logFileName = configs["log_filename"].ToString();
		}
		
		// set environment
		// value "sandbox", "live"
		private static void _setMode(string mode )
		{
			if ( mode == MODE_LIVE || mode == MODE_SANDBOX ) {
				Constant.mode = mode;
			}
		}
		
		
		// Determines if live mode or not 
		public static bool isLive()
		{
			return mode == MODE_LIVE;
		}
		
		
		// Determines if sandbox mode or not
		public static bool isSandbox()
		{
			return mode == MODE_SANDBOX;
		}
		
		// get current mode
		public static string getMode()
		{
			return mode;
		}
		
		
		// return API Endpoint
		public static string getEndpoint()
		{
			return endpoint[mode];
		}
		
		
		// return connect timeout
		public static int getTimeout()
		{
			return connectTimeout;
		}
		
		// Return true if the access token is cached in the session
		public static bool isCache()
		{
			return cache;
		}
		
		
		// Return true if can write a error log or unless
		public static bool isWriteLog()
		{
			return enableLog;
		}


		// return list log configs
		public static Dictionary<string, object> getLogConfig()
		{
			Dictionary<string, object> sets = new Dictionary<string, object>{
		        {"enable_log", enableLog},
		        {"log_path", logPath},
		        {"log_filename", logFileName}
		    };
		    return sets;
		}
	}
}
