/*
 * Static thread procedure that just yields the processor once.
 */
using PdfSharp;
using PdfSharp.Drawing;
using System.Threading;

public class ThreadExample {
  public static void ThreadProc() {
        // Sleep(0) yields to ready threads, then returns.
        Thread.Sleep(0);
   }
}
