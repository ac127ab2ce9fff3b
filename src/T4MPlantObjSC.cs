/*
 * Declares a MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

public class T4MPlantObjSC : MonoBehaviour
{
}
