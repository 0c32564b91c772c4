/*
 * Relays messages to static delegates: ExceptionCallBack passes one string on
 * (LogNCrashManager.PluginCallback sends plugin messages here), and httpCallback passes on a log,
 * a result and an error. Each call does nothing while its delegate is unassigned.
 */
using UnityEngine;
using Toast.LogNCrash;

public class LogNCrashCallBack : MonoBehaviour
{
		public delegate void _ExceptionDelegate (string str);

        public static _ExceptionDelegate ExceptionDelegate;

		public static void ExceptionCallBack (string str)
		{
        				if (LogNCrashCallBack.ExceptionDelegate != null) {
						LogNCrashCallBack.ExceptionDelegate (str);
				}
		}
    public delegate void _httpResultDelegate(
        string log,     /*! < 오류 로그 */
        string result,  /*! < http 전송 결과 */
        string error);   /*! < 전송 실패 시 발생하는 오류 메시지 */

    /// <summary>
    /// Only one handler can be assigned here, so a new assignment replaces the previous one.
    /// </summary>
    public static _httpResultDelegate httpDelegate;

    public static void httpCallback(string log, string result, string error)
    {
        if (LogNCrashCallBack.httpDelegate != null)
        {
            LogNCrashCallBack.httpDelegate(log, result, error);
        }
    }
}
