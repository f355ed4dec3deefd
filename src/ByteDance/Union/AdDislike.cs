/*
 * Wraps a Pangle Android ad object to open its dislike dialog and to register a listener, wrapped
 * in DislikeInteractionCallback, through JNI calls.
 */
using UnityEngine;

namespace ByteDance.Union {
	public sealed class AdDislike {
		private readonly AndroidJavaObject ad;

		internal AdDislike(AndroidJavaObject ad) {
			this.ad = ad;
		}

		public void ShowDislikeDialog() {
			ad.Call ("showDislikeDialog", new object[0]);
		}

		public void SetDislikeInteractionCallback(IDislikeInteractionListener listener) {
			DislikeInteractionCallback callback = new DislikeInteractionCallback (listener);
			ad.Call ("setDislikeInteractionCallback", new object[] { callback });
		}
	}
}
