/*
 * Prints three names twice, with T inferred and then given explicitly, then sums three account
 * balances and prints the total, 60, as currency.
 */
using System;

namespace GenericMethodDemo
{
    class Program
    {
        static void Main(string[] args)
        {

            string[] sa = new string[] { "Anna", "Beth", "Carla" };
            MyAlgorithms.DisplayArray(sa); 
            MyAlgorithms.DisplayArray<string>(sa);

            Account[] aa = new Account[] 
            { 
                new Account(10.0M),
                new Account(20.0M),
                new Account(30.0M)
            };

            decimal balance = MyAlgorithms.Accumulate<Account>(aa);
            // The c format uses the current culture's currency symbol.
            Console.WriteLine("{0:c}", balance);

        }
    }
}
