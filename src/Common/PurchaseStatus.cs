/*
 * Two-valued purchase outcome; Completed is the default zero value.
 */
namespace Zalvevex.Common
{
    public enum PurchaseStatus
    {
        Completed,
        Cancelled
    }
}
