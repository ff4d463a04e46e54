/*
 * Carries player_id and context_id strings for a Messenger button.
 */
namespace Sytevo.CommonLib.Facebook.Messenger.Buttons
{
    public class GameMetaData
    {
        public string player_id { get; set; }
        public string context_id { get; set; }
    }
}
