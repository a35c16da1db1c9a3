using UnityEngine;

public class FollowTransform : MonoBehaviour {

    public Transform targetTransform;
    public bool faceForward;
    private Transform thisTransform;

	// Use this for initialization
	void Start () {
	
        thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
        // Position is copied every frame; rotation only when faceForward is set.
        thisTransform.position = targetTransform.position;

        if (faceForward)
            thisTransform.forward = targetTransform.forward;
	}
}
