namespace RALSALIO {
	/// <summary>
	/// How a rewarded video ad ended, as AdController.onRewardedVideoAd reports it.
	/// </summary>
	public enum AdStatus {
		Completed,
		Skipped,
		Failed
	}
}
