/*
 * Shows three lifetimes: object 1 is only dropped, so its finalizer runs later, if at all; object
 * 2 is disposed explicitly; object 3 is disposed when its using block ends.
 */
using System;

namespace IDisposableDemo {
  class Program {
    static void Main(string[] args) {
      MyResource x = new MyResource(1, IntPtr.Zero);
      Console.WriteLine("no reference to MyResource object with id = 1");
      x = null;

      MyResource y = new MyResource(2, IntPtr.Zero);
      Console.WriteLine("calling Dispose on MyResource object with id = 2");
      y.Dispose();

      using (MyResource z = new MyResource(3, IntPtr.Zero)) {
        Console.WriteLine("in using block for MyResource object with id = 3");
      }
      Console.WriteLine("after using block for MyResource object with id = 3");
    }
  }
}
