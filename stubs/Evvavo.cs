// Stand-in for the Evvavo platform, which does not run here: only the members that the
// project calls. The host (the example or a test) sets ProjectData.IsDesktopEditor and
// calls OnSwitchMode, as the platform would.
namespace Evvavo
{
    public enum GameMode
    {
        Editor,
        Play
    }

    public static class ProjectData
    {
        public static bool IsDesktopEditor;
    }
}

namespace Evvavo.Public
{
    public interface ISwitchModeSubscriber
    {
        void OnSwitchMode(GameMode newMode, GameMode oldMode);
    }
}
