/*
 * Shows that finally runs whether or not the catch clause matches: a general Exception escapes
 * after the finally block prints, while a null dereference is caught and execution continues.
 */
using System;


namespace TryFinallyDemo
{
    class Program
    {
        static void Main(string[] args)
        {
            string someNullString = null;
            bool doThrow = true;  // Change it to "false" and recompile to see a difference
            try
            {
                if (doThrow)
                {
                    // The catch only takes NullReferenceException, so this escapes Main unhandled
                    // after finally runs, and the last line never prints.
                    throw new Exception("some Exception not caught here");
                }
                Console.WriteLine(someNullString.Length);
            }
            catch (NullReferenceException exc)
            {
        	    Console.WriteLine("Caught exception: {0}", exc.Message);
            }
            finally
            {
                Console.WriteLine("In FINALLY block");
            }
            Console.WriteLine("In code after TRY-CATCH-FINALLY");
        }
    }
}
