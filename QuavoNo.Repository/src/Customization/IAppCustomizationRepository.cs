/*
 * Stores AppCustomization records and adds nothing to the shared base operations.
 */
using QuavoNo.Models.Models.Customizations;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Customization
{
    public interface IAppCustomizationRepository : IBaseLiteDbRepository<AppCustomization>
    {
    }
}
