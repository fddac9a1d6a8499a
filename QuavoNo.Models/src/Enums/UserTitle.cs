/*
 * Personal honorifics with implicit values: NA is 0, Mr is 1, and so on up to HE at 16.
 */
namespace QuavoNo.Models.Enums
{
    public enum UserTitle
    {
        NA = 0,
        Mr,
        Mrs,
        Ms,
        Dr,
        Jr,
        Prof,
        Esq,
        Hon,
        Messrs,
        Mmes,
        Msgr,
        Rev,
        Rt_Hon,
        Sr,
        St,
        HE
    }
}
