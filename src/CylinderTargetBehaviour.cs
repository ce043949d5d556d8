/*
 * Empty subclass of CylinderTargetAbstractBehaviour, attachable as its own component.
 */
using UnityEngine;

public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
{
}
