using UnityEngine;

namespace TalroDor.FillShikaku {
  /// <summary>
  /// The game page; the board places its cells under cellsContainer.
  /// </summary>
  public class GameUI : Page {
    public GameObject cellsContainer;
  }
}
