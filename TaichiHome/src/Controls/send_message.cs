/*
 * Sends a text string to another top-level window, found by its exact title, as a WM_COPYDATA
 * message. SendMessage looks up the window with FindWindow, fills CopyDataStruct with the string
 * and its byte length, and passes it to the Win32 SendMessage, which blocks until the receiver has
 * handled it. Nothing is sent when the string is null or when no window has that title.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;



namespace TaichiHome.Controls
{
    class send_message
    {
     public const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// Sequential layout keeps the fields in the order Win32 COPYDATASTRUCT uses: dwData,
        /// cbData, lpData. lpData is marshalled as a zero-terminated ANSI string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
     public struct CopyDataStruct
     {
        /// <summary>
        /// 好像是用不到
        /// </summary>
        public IntPtr dwData;
        /// <summary>
        /// 包括結尾'\0'
        /// </summary>
        public int cbData;
        //傳送發送的指針地址
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
        }
     //註冊自訂的視窗訊息。
     [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto, SetLastError = true)]
     private static extern uint RegisterWindowMessage(string lpString);
     //用來尋找特定的Window來設定訊息。
     [DllImport("user32.dll", EntryPoint = "FindWindow")]
     private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
     //win32中sendmessage
     [DllImport("User32.dll", EntryPoint = "SendMessage")]
     private static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, ref CopyDataStruct lParam);
    public static void SendMessage(string windowName, string strMsg)
    {
        
      if (strMsg == null)
      return;
      //用FindWindow來尋找要接收訊息的視窗。
      IntPtr ptrSend = FindWindow(null,windowName);
      //如果連Window都尋找不到的話回傳。
      if (ptrSend == IntPtr.Zero)
      return;
      //宣告CopyDataStruct來傳送訊息。
      CopyDataStruct cdsSend;
      // dwData stays zero, and the payload travels in lpData. cbData counts the ANSI bytes plus
      // one for the terminating zero, so "abc" gives 3 + 1 = 4.
      cdsSend.dwData = IntPtr.Zero;
      //將字串copy到cdsSend裡
      cdsSend.lpData = strMsg;
      //數入資料的大小
      cdsSend.cbData = System.Text.Encoding.Default.GetBytes(strMsg).Length+1;
      // 0 is passed as wParam and the receiver's return value is discarded, so the caller gets no
      // confirmation of delivery.
      int glbRetVlaue = 0;
      //WM_COPYDATA 這個就是傳送訊息專用屬性
      SendMessage(ptrSend, WM_COPYDATA, glbRetVlaue, ref cdsSend);
      }
    }
}
