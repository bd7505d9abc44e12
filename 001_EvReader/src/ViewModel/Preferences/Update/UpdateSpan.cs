/*
 * Update-check intervals, each value being its length in days; Never is zero.
 */
namespace EvReader.ViewModel.Preferences.Update
{
    public enum UpdateSpan : int
    {
        Never = 0,
        Daily = 1,
        Weekly = 7,
        Monthly = 30,
    }
}
