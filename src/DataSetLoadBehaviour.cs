using UnityEngine;


/// <summary>
/// This implements a DataSetLoadBehaviour Component
/// </summary>
public class DataSetLoadBehaviour : DataSetLoadAbstractBehaviour
{
    // Note: the DataSetLoadBehaviour is only used as marker component to trigger the
    //       load/activation process in native code 
}
