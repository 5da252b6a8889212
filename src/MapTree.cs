/*
 * The laid segments as a tree: a T intersection has a child on each side, a turn or a straight
 * segment one.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapTree {

	public List<MapTreeNode> getChildSegmentNodes(GameObject segment) {
		return new List<MapTreeNode>();
	}
}

public class MapTreeNode {

	private MapTreeNodeData data;

	public MapTreeNodeData getData() {
		return data;
	}
}

public class MapTreeNodeData {

	private GameObject gameObject;

	public GameObject getGameObject() {
		return gameObject;
	}
}
