/*
 * Registers under the name Tutorial a console command that sets the tutorial completion flag from
 * its first argument.
 */
using UnityEngine;
using SelneRa;

public class TutorialConsole : MonoBehaviour, IConsole {
    private void Start() {
        UiConsole.Register("Tutorial",this);
    }

    public void OnHelp() {
        UiConsole.WriteLine("Tutorial is failed to update");
    }

    public bool OnExecute(string[] args, string baseCommand) {
        bool result = false;
        if(args.Length > 0) {
            if (bool.TryParse(args[0],out result)) {
                UiConsole.WriteLine("tutorial compete :" + result);
            }
            // Runs even when parsing fails, leaving result false, so unparseable input marks
            // tutorials incomplete.
            TutorialManager._TutorialsComplete = result;
        }

        return result;   
    }
}
