namespace JigsawPro {
  /// <summary>
  /// The settings that the menu hands on to the puzzle scenes.
  /// </summary>
  public class Config {
    public static Config sharedConfig;
    public string Channel;
    public GameMode GameMode;
    public int CurrentTheme;
    public int CurrentLevel;
  }
}
