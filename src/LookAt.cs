using UnityEngine;

public class LookAt : MonoBehaviour
{
    Transform _camera;

    void Awake()
    {
        // An object tagged MainCamera must exist at Awake, because it is looked up only once.
        _camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
    }
    // Update is called once per frame
    void Update()
    {
        transform.LookAt(_camera.position);
    }
}
