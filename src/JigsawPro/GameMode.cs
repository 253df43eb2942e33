/*
 * Lists the game modes the menu stores in the shared config.
 */
namespace JigsawPro {
  public enum GameMode {
    ColorBlock, Classic, CakeMode, Sticker, Tangram
  }
}
