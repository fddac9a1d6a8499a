/*
 * Stores AppCustomization records using only the inherited base repository operations.
 */
using QuavoNo.Models.Models.Customizations;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Customization
{
    public class AppCustomizationRepository : BaseLiteDbRepository<AppCustomization>, IAppCustomizationRepository
    {
    }
}
