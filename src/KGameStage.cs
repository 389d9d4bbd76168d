/// <summary>
/// The animation stage that StageMgr holds, in the order the story plays.
/// </summary>
public enum KGameStage {
	stage_normal,
	stage_felization,
	stage_felizationStep2,
	stage_felization_end,
	stage_implementation1,
	stage_implementation2,
	stage_implementation_end,
	stage_develop_week4,
	stage_develop_end
}
