/// <summary>
/// The UI stage that StageMgr holds: waiting for launch, then paused and resumed as the image target
/// is lost and found.
/// </summary>
public enum KStage {
	stage_waiting_lauching,
	stage_pause,
	stage_resume
}
