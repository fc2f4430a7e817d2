// Stand-in of the camera-filter asset's distorted-TV effect: a component that can be enabled; drawing is the renderer's.
using UnityEngine;

public class CameraFilterPack_TV_Distorted : MonoBehaviour
{
}
