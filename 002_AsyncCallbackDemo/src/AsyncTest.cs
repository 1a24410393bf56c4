/*
 * Runs Math.Sin through a delegate on another thread and prints its result from a completion
 * callback, which recovers the delegate from the AsyncResult to call EndInvoke.
 */
using System;
using System.Runtime.Remoting.Messaging;
namespace AsyncCallbackDemo
{
    class AsyncTest
    {
        public delegate double MathOperation(double input);
        static void Main(string[] args)
        {
            //初始化一个AsyncCallBack委托,并将其指向一个方法MyCallBackMethod(见下)
            AsyncCallback callBack = new AsyncCallback(MyCallBackMethod);
            MathOperation mt = Math.Sin;
            //异步方式调用委托
            IAsyncResult res = mt.BeginInvoke(Math.PI / 2, callBack, null);
            Console.WriteLine("delegate invoked");
            // Blocks Main so the process stays alive until the callback, running on another
            // thread, has printed.
            Console.ReadLine();
        }
        /// <summary>
        /// 2、MyCallBackMethod会被自动调用
        /// </summary>
        static void MyCallBackMethod(IAsyncResult ar)
        {
            //转换IAsyncResult类型参数，获得AsyncDelegate
            AsyncResult res = (AsyncResult)ar;
            MathOperation mt1 = (MathOperation)res.AsyncDelegate;
            //调用EndInvoke获取运行结果
            double result = mt1.EndInvoke(ar);
            // For PI/2 the sine prints as 1.
            Console.WriteLine("Result: {0}", result);
        }
    }
}
