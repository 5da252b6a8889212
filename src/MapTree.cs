/*
 * The laid segments as a tree: a T intersection has a child on each side, a turn or a straight
 * segment one.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapTree {

	private Dictionary<GameObject, MapTreeNode> nodes = new Dictionary<GameObject, MapTreeNode>();

	/// <summary>
	/// A segment laid without a parent (the first of the default scene) starts the tree.
	/// </summary>
	public void addSegment(GameObject segment, GameObject parentSegment) {
		MapTreeNode node = new MapTreeNode(new MapTreeNodeData(segment));
		MapTreeNode parentNode;
		if (parentSegment != null && nodes.TryGetValue(parentSegment, out parentNode)) {
			node.parent = parentNode;
			parentNode.children.Add(node);
		}
		nodes[segment] = node;
	}

	/// <summary>
	/// A T intersection's children are its left then its right branch; a segment not in the tree
	/// has none.
	/// </summary>
	public List<MapTreeNode> getChildSegmentNodes(GameObject segment) {
		MapTreeNode node;
		if (segment == null || !nodes.TryGetValue(segment, out node)) {
			return new List<MapTreeNode>();
		}
		return new List<MapTreeNode>(node.children);
	}

	// A pooled segment is laid again later as a new node, so its old one goes for good.
	public void removeSegment(GameObject segment) {
		MapTreeNode node;
		if (!nodes.TryGetValue(segment, out node)) {
			return;
		}
		if (node.parent != null) {
			node.parent.children.Remove(node);
		}
		foreach (MapTreeNode child in node.children) {
			child.parent = null;
		}
		nodes.Remove(segment);
	}

	public void clear() {
		nodes.Clear();
	}
}

public class MapTreeNode {

	private MapTreeNodeData data;
	public MapTreeNode parent;
	public List<MapTreeNode> children = new List<MapTreeNode>();

	public MapTreeNode(MapTreeNodeData data) {
		this.data = data;
	}

	public MapTreeNodeData getData() {
		return data;
	}
}

public class MapTreeNodeData {

	private GameObject gameObject;

	public MapTreeNodeData(GameObject gameObject) {
		this.gameObject = gameObject;
	}

	public GameObject getGameObject() {
		return gameObject;
	}
}
