/*
 * Two speaker display modes: Normal and NoPreview.
 */
namespace QuavoNo.Models
{
    public enum SpeakerType
    {
        Normal,
        NoPreview
    }
}
