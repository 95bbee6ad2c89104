/*
 * Startup command whose Excute loads the saved settings and then opens the title screen by running
 * RootContext's title load command.
 */
using UnityEngine;

using BrateRel.vt.root;

public class RootStartCommand {
    public RootStartCommand() { }

    public void Excute() {
    	InitLoad();
    }

    private void InitLoad() {
    	new OtherService().GetUserOtherInfo();
    	LoadTitle();
    }


    private void LoadTitle() {
		RootContext.Instance.titleLoadCommand.Excute();
    }
}
