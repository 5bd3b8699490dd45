/*
 * Smoothly follows a target on y and z while pinning x at zero. It also swaps between a normal and
 * a tunnel camera object when the camera's trigger enters or leaves a collider tagged Tunnel, and
 * tells the Player at the same moment.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public GameObject normalCamera;
    public GameObject tunnelCamera;
    public float smoothness = 0.1f;
    private Vector3 offset;
    private Vector3 newPos;
    private Vector3 velocity;
    private Player player;
    void Start()
    {
        // The offset is captured once from the scene layout, so the starting gap between camera
        // and target is kept on y and z.
        offset = transform.position - target.position;
        player = FindObjectOfType<Player>();
    }


    void FixedUpdate()
    {
        newPos = new Vector3(0, target.position.y + offset.y, target.position.z + offset.z); // 0 is x axis
        // velocity carries SmoothDamp's state between physics steps, and smoothness sets how long
        // the camera takes to catch up.
        transform.position = Vector3.SmoothDamp(transform.position, newPos, ref velocity, smoothness);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Tunnel")
        {
            EnterTunnel();
            player.EnterTunnel();
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Tunnel")
        {
            ExitTunnel();
            player.ExitTunnel();
        }
    }

    public void EnterTunnel()
    {
        normalCamera.SetActive(false);
        tunnelCamera.SetActive(true);
    }
    public void ExitTunnel()
    {
        tunnelCamera.SetActive(false);
        normalCamera.SetActive(true);
    }
}
