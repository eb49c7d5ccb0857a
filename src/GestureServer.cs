/*
 * Picks a random template from the recognizer and remembers it, so ReServe can return that same
 * template again.
 */
using UnityEngine;

public class GestureServer : MonoBehaviour {
	public PointCloudRegognizer recognizer;
	private PointCloudGestureTemplate _lastServed;

	public PointCloudGestureTemplate Serve() {
		int index = Random.Range(0, recognizer.Templates.Count);
		return _lastServed = recognizer.Templates[index];
	}

	public PointCloudGestureTemplate ReServe() {
		if (_lastServed == null) {
			return Serve();
		} else {
			return _lastServed;
		}
	}
}
