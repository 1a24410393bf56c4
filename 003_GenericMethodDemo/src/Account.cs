/*
 * Holds a decimal balance, set in the constructor and exposed through Balance so Accumulate can
 * total it via IAccount.
 */
namespace GenericMethodDemo
{
    class Account : IAccount
    {
        decimal _balance;

        public decimal Balance
        {
            get
            {
                return _balance;
            }
            set
            {
                _balance = value;
            }
        }

        public Account(decimal balance)
        {
            _balance = balance;
        }
    }
}
