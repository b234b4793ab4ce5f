/// <summary>
/// Groups the constants shared across the game into nested static classes, so that animator
/// parameters, FSM event names, tags, prefab paths, save keys and player-prefs keys are each
/// spelled in one place. Callers read them as compile-time constants. For example,
/// Constants.Prefs.SELECTED is the PlayerPrefs key that the kid-selection actions read as an int.
/// </summary>
public static class Constants {
	/// <summary>
	/// Four fractions in rising order from 0.3 to 1.0, one for each named balloon colour.
	/// </summary>
	public static class BalloonPercentage {
		public const float RED = 0.3f;
		public const float YELLOW = 0.6f;
		public const float BLUE = 0.9f;
		public const float BLACK = 1.0f;
    }

    /// <summary>
    /// None is pinned to -1, so Red, the first real type, takes 0 and the rest follow in
    /// declaration order up to Black at 5.
    /// </summary>
    public enum BalloonType {
        None = -1,
        Red,
        Yellow,
        Blue,
        Green,
        White,
        Black
    }

    public static class Animator {
		public const string BALLOON_BURST = "Burst";
		public const string BUTTON_PRESSED = "Pressed";

		public const string KID10_ANIMATOR_NAME = "K10";
    }

    /// <summary>
    /// FSM event names. The pop actions send the literal "EVENT_RESTART" rather than RESTART, so
    /// changing this value alone would not change those sends.
    /// </summary>
    public static class Events {
        public const string IGNITE = "EVENT_IGNITE";
        public const string AIM = "EVENT_AIM";
        public const string THROW = "EVENT_THROW_AWAY";
        public const string EXPLODE = "EVENT_EXPLODE";
        public const string BLAST = "EVENT_BLAST";
        public const string PLAY = "EVENT_PLAY";
        public const string RESTART = "EVENT_RESTART";
    }

    public static class Tag {
        public const string FIRECRACKER = "Firecracker";
        public const string ROCKETCRACKER = "RocketCracker";
        public const string BOOSTEDROCKET = "BoostedRocket";
        public const string SHOCKWAVE = "Showwave";
        public const string EXPLOSION = "Explosion";

        public const string BULLSHIT = "Bullshit";

        public const string SNOWMAN = "Snowman";
    }

    public static class Prefab {
        public const string FIRECRACKER = "Prefabs/Firecracker";
        public const string ROCKET = "Prefabs/Rocket";
        public const string EXPLOSION = "Prefabs/Explosion";
        public const string FOOTPRINTS = "Prefabs/Footprints";
		public const string FELLOW = "Prefabs/Fellow";
		public const string KID_1 = "Prefabs/K1";
		public const string KID_2 = "Prefabs/K2";
    }

    public static class FsmParam {
        public const string BALLOON_TYPE = "type";
		public const string IS_PLAYING = "IsPlaying";
		public const string GAME_OVER = "GameOver";
    }

    public static class Properties {
        public const string GRAYSCALE = "_GrayscaleAmount";
    }

    public static class ES {
        public const string COINS = "Coins";
        public const string KID_COST = "Cost";
        public const string USE_COIN = "UseCoin";
        public const string PAYED = "Payed";
		public const string NOADS = "NOADS";
        public const string KIDS_FILE = "Kids";
    }

    public static class UI {
        public const string START_BTN = "Start";
    }

    public const string SNIFFLE_TRIGGER = "Sniffle";

	public const string SURFIX_DISPLAY = "Display";

	public const string PARAMETER_ACTION = "Action";

    public static class LayerNames {
		public const string EXPLOSION = "Explosion";
    }

    public static class Prefs {
        public const string MUTE = "Mute";

        /// <summary>
        /// PlayerPrefs int key that holds the selected kid ID. ReadCurKidType falls back to 0 and
        /// SelectKid falls back to 2 when it is unset.
        /// </summary>
        public const string SELECTED = "SELECTED";
    }
}
