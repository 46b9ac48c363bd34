/*
 * Writes an error to the log file only when logging is enabled.
 */
namespace TechSDK {
	public class MyException {
		
		public static void setException(string message, int code)
		{
			if(Constant.isWriteLog()){
				LogWriter.getInstance().log(message, code);
			}
		}
	}
}
