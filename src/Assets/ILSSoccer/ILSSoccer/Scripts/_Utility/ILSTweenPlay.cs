/*
 * Replays this object's iTweenEvent each time the object is enabled, starting from the local
 * position and scale saved in Awake and zero rotation. On disable it stops the tween and restores
 * the same pose. Awake turns off automatic play so only these handlers start the tween.
 */
using UnityEngine;

public class ILSTweenPlay : MonoBehaviour
{
	private string mEventName;
    private iTweenEvent mEvent;

    Vector3 backupPos;
    Vector3 backupScale;
	Vector3 backupRot;

    void Awake()
    {
        mEvent = this.gameObject.GetComponent<iTweenEvent>();
        if (mEvent)
        {
            mEvent.playAutomatically = false;
            mEventName = mEvent.tweenName;
        }
        backupPos = transform.localPosition;
        backupScale = transform.localScale;
    }

    void OnEnable()
    {
        // Without an iTweenEvent found in Awake, enabling the object does nothing.
        if (mEvent == null || mEventName == null)
        {
            return;
        }

        transform.localPosition = backupPos;
        transform.localScale = backupScale;
		transform.localRotation = Quaternion.Euler(Vector3.zero);
		
        iTweenEvent.GetEvent(gameObject, mEventName).Play();
    }

    void OnDisable()
    {
        if (mEvent == null || mEventName == null)
        {
            return;
        }

        // Stops the tween before restoring the pose, so the tween does not move the object again
        // afterwards.
        iTweenEvent.GetEvent(gameObject, mEventName).Stop();

        transform.localPosition = backupPos;
        transform.localScale = backupScale;
		transform.localRotation = Quaternion.Euler(Vector3.zero);
    }
}
