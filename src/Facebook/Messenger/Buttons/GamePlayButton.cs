/*
 * A Button subtype whose constructor presets type to the game-play constant.
 */
namespace Sytevo.CommonLib.Facebook.Messenger.Buttons
{
    public class GamePlayButton : Button
    {
        public GamePlayButton()
        {
            this.type = GAMEPLAY_TYPE;
        }

        private GameMetaData game_metadata { get; set; }
    }
}
