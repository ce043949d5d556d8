/*
 * Adds no members of its own, so all its behaviour is inherited from ImageTargetAbstractBehaviour.
 */
using UnityEngine;

public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
{
}
