/*
 * Stores scanned QRCodeModel contacts as leads using only the base operations.
 */
using QuavoNo.Models.Leads;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Leads
{
    public interface ILeadsRepository : IBaseLiteDbRepository<QRCodeModel>
    {
    }
}
