using UnityEngine;
using Xunit;

public class ComponentTests
{
	[Fact]
	public void FindChildByRecursiveChecksDirectChildrenFirstThenDescends()
	{
		GameObject root = null, deep = null, direct = null;
		Play.Build(() =>
		{
			root = new GameObject("root");
			var a = new GameObject("a");
			a.transform.parent = root.transform;
			deep = new GameObject("x");
			deep.transform.parent = a.transform;
			direct = new GameObject("x");
			direct.transform.parent = root.transform;
			var hidden = new GameObject("y");
			hidden.transform.parent = a.transform;
			hidden.SetActive(false);
		});
		Assert.Same(direct.transform, root.transform.FindChildByRecursive("x"));
		Assert.Equal("y", root.transform.FindChildByRecursive("y").name);
		Assert.Null(root.transform.FindChildByRecursive("z"));
	}

	[Fact]
	public void ChangeOrderSetsOrderOnDownWhenEnabledAndOrderOnUpWhenDisabled()
	{
		ChangeOrder order = null;
		Play.Build(() =>
		{
			var o = new GameObject("bottle");
			o.AddComponent<SpriteRenderer>().sortingOrder = 3;
			order = o.AddComponent<ChangeOrder>();
			order.OrderOnDown = 20;
			order.OrderOnUp = 5;
			order.enabled = false;
		});
		var renderer = order.GetComponent<SpriteRenderer>();
		Assert.Equal(3, renderer.sortingOrder);
		order.enabled = true;
		Assert.Equal(20, renderer.sortingOrder);
		order.enabled = false;
		Assert.Equal(5, renderer.sortingOrder);
	}
}
