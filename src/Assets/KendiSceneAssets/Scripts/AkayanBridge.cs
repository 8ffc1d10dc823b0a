/*
 * InAndOut with no behaviour of its own.
 */
using UnityEngine;

public class AkayanBridge : InAndOut {

}
