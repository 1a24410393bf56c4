/*
 * Wraps an OS handle and a Component and releases them once through the dispose pattern: Dispose()
 * releases both and skips finalization, while the finalizer closes only the handle.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IDisposableDemo {
  public class MyResource: IDisposable {
    int id;
    IntPtr handle;
    Component component = new Component();
    /// <summary>
    /// Set after the first release, so later Dispose or finalizer calls do nothing and CloseHandle
    /// is not repeated.
    /// </summary>
    bool disposed = false;

    public MyResource(int id, IntPtr handle) {
      this.id = id;
      this.handle = handle;
    }

    [DllImport("Kernel32")]
    private extern static Boolean CloseHandle(IntPtr handle);

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing) {
      if (!disposed) {
        if (disposing) {
          component.Dispose();
          Console.WriteLine("disposing manged resources: id={0}", id);
        }
        CloseHandle(handle);
        handle = IntPtr.Zero;
        Console.WriteLine("disposing unmanged resources: id={0}", id);
        disposed = true;
      }
    }

    ~MyResource() {
      Console.WriteLine("destructor called: id={0}", id);
      Dispose(false);
    }
  }
}
