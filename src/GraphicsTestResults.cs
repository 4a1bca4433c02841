/// <summary>
/// Bit flags that can be combined; PassedAll is 0, meaning no flag is set.
/// </summary>
public enum GraphicsTestResults {
	PassedAll,
	FailedShaderModel = 1 << 0,
	FailedVideoMemory = 1 << 1,
	FailedPostProcessing = 1 << 2,		//Get video memory from render tectures
	FailedDepthRenderTextures = 1 << 3,	// ""
	FailedShadows = 1 << 4,
}
