/*
 * QC4 DUT generations; Not_Set (3) marks no choice, while the default value 0 is QC4.
 */
namespace AppFrameWork
{
    public enum QC4DUTTypeEnum
    {
        QC4 = 0,
        QC4Plus = 1,
        QC5 = 2,

        Not_Set = 3,
    }
}
