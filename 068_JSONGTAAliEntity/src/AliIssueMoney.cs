/*
 * Immutable pair of an amount and a currency code, used for the refund values of a dispute
 * solution.
 */
namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 纠纷中的金额和币种
    /// </summary>
    public class AliIssueMoney
    {
        public AliIssueMoney(double amount, string currency)
        {
            this.Amount = amount;
            this.Currency = currency;
        }

        public double Amount { get; private set; }

        public string Currency { get; private set; }
    }
}
