/*
 * Generic helpers: DisplayArray prints any array one element per line, and Accumulate sums Balance
 * over a sequence whose element type must implement IAccount.
 */
using System;
using System.Collections.Generic;

namespace GenericMethodDemo
{
    class MyAlgorithms
    {
        public static void DisplayArray<T>(T[] Array)
        {
            foreach (T obj in Array)
            {
                Console.WriteLine("{0}", obj);
            }
        }

        public static decimal Accumulate<TAccount>
                          (IEnumerable<TAccount> coll)
            where TAccount: IAccount
        {
            // An empty sequence returns this starting 0; the IAccount constraint is what lets
            // acct.Balance be read below.
            decimal total = 0.0M;

            foreach (TAccount acct in coll)
            {
                total += acct.Balance;
            }
            return total;
        }
    }

    interface IAccount
    {
        decimal Balance
        {
            get;
            set;
        }
    }
}
