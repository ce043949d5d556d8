/*
 * Empty subclass of CloudRecoAbstractBehaviour, attachable as its own component.
 */
using UnityEngine;

public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
{
}
