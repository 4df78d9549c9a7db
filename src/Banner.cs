/*
 * Unity component that can destroy the GameObject it is attached to, together with itself.
 */
using UnityEngine;

[System.Serializable]
public class Banner : MonoBehaviour {
    /// <summary>
    /// Unity defers the destruction until the current frame ends.
    /// </summary>
    public virtual void BannerDestroy() => Object.Destroy(this.gameObject);

    public virtual void Main() {
    }
}
