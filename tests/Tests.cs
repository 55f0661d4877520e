using UnityEngine;
using Xunit;

public class Tests
{
	[Fact]
	public void RendererIsVisibleWhenAnyPartIsInTheCameraView()
	{
		var camera = new GameObject("Camera").AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		var renderer = new GameObject("Renderer").AddComponent<Renderer>();
		var size = new Vector3(1, 1, 1);
		renderer.bounds = new Bounds(new Vector3(1, 1, 0), size);
		Assert.True(renderer.IsVisibleFrom(camera));
		renderer.bounds = new Bounds(new Vector3(5.2f, 0, 0), size);
		Assert.True(renderer.IsVisibleFrom(camera));
		renderer.bounds = new Bounds(new Vector3(0, -6, 0), size);
		Assert.False(renderer.IsVisibleFrom(camera));
	}
}
