/*
 * Subclasses GetMoreCoinsMenuController without adding or overriding any members.
 */
using UnityEngine;

public class GetMoreCoinsEndGameMenuController : GetMoreCoinsMenuController {

}
