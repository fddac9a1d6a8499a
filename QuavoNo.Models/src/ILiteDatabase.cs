/*
 * Declares one member, DatabasePath, through which an implementer supplies a database path string.
 */
namespace QuavoNo.Models
{
    public interface ILiteDatabase
    {
        string DatabasePath();
    }
}
