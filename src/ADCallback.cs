/// <summary>
/// Four video ad events (complete, failed, close, show), each reported with an index.
/// </summary>
public interface ADCallback {
	void onVideoComplete(int index);
	void onVideoFailed(int index);
	void onVideoClose(int index);
	void onVideoShow(int index);
}
