/*
 * Declares a xylophone type that adds nothing to the SimpleInstrument base it extends.
 */
using UnityEngine;

public class xylophone  : SimpleInstrument{

}
