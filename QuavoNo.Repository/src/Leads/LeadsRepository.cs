/*
 * Stores and loads QRCodeModel records through the shared LiteDB base repository and adds no
 * members of its own.
 */
using QuavoNo.Models.Leads;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Leads
{
    public class LeadsRepository : BaseLiteDbRepository<QRCodeModel>, ILeadsRepository
    {
        public LeadsRepository()
        {
        }
    }
}
