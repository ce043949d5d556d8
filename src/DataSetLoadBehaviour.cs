/*
 * Empty subclass of DataSetLoadAbstractBehaviour, attachable as its own component.
 */
using UnityEngine;

public class DataSetLoadBehaviour : DataSetLoadAbstractBehaviour
{
}
