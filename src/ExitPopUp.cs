/*
 * An empty subclass of BaseMenu that adds no behaviour of its own.
 */
using UnityEngine;

public class ExitPopUp : BaseMenu {

}
