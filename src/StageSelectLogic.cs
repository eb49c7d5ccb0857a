/*
 * Holds a stage select panel reference and five stage completion flags.
 */
using UnityEngine;

public class StageSelectLogic : StateBase{
    public StageSelectPanel stagePanel;
    public bool[] stageCompletion = new bool[5];


}
