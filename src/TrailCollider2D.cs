/*
 * Records the object's path as paired left and right edge vertices and draws it with an added
 * TrailRenderer. It also uses the recorded edges to find Player and Enemy colliders the trail
 * crosses. Each unpaused update adds a pair once the object has moved vertexDistanceMin and drops
 * pairs older than lifeTime. Only when something changed does it re-taper widths and run SetMesh.
 * SetMesh scales the trail texture to the trail's length and sends OnTriggerEnter2D to colliders
 * found by line casts between neighbouring pairs. The three linked lists are kept in step, newest
 * first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TrailCollider2D : PausableObject
{
	public Material trailMaterial;
	public float lifeTime = 1;
	public float widthStart = 1;
	public float widthEnd = 1;
	public float vertexDistanceMin = 0.1f;
	private float changeTime;
	private Vector3 renderDirection = new Vector3(0f,0f,-1f);
	private bool pausing = false;
	
	private Transform trans;
	private Mesh mesh;
	private LinkedList<Vector3> centerPositions;
	private LinkedList<Vertex> leftVertices;
	private LinkedList<Vertex> rightVertices;
	private TrailRenderer trail;
	
	public void ChangeTrailMaterial (Material material)
	{
		trailMaterial = material;
		if (this.trail != null)
		{
			this.trail.material = material;
		}
		// Repeat wrap lets the texture scale set in SetMesh tile the texture along the trail.
		material.mainTexture.wrapMode = TextureWrapMode.Repeat;
	}
	
	public void ChangeColliderTrigger (bool isTrigger)
	{
	}
	
	public void ChangeColliderEnabled (bool enabled)
	{
	}
	
	/// <summary>
	/// Keeps its centre and the unit direction from centre to itself so AdjustWidth can move it
	/// later; its creation time drives ageing.
	/// </summary>
	class Vertex
	{
		Vector3 centerPosition;
		Vector3 derivedDirection;
		float creationTime;
		
		public Vertex (Vector3 position, Vector3 centerPosition, Vector3 derivedDirection)
		{
			this.Position = position;
			this.centerPosition = centerPosition;
			this.derivedDirection = derivedDirection;
			this.creationTime = Time.time;
		}
		
		public Vector3 Position {get; private set;}
		
		public float TimeAlive
		{
			get { return Time.time - creationTime; }
		}
		
		public void AdjustWidth (float width)
		{
			// width here is the half-width, the distance from the centre to this edge.
			Position = centerPosition + derivedDirection * width;
		}
	}
	
	void Awake ()
	{
		// Added disabled, so it detects nothing itself.
		CircleCollider2D c2d = base.gameObject.AddComponent(typeof(CircleCollider2D)) as CircleCollider2D;
		c2d.enabled = false;

		this.trail = base.gameObject.AddComponent(typeof(TrailRenderer)) as TrailRenderer;
		this.trail.material = trailMaterial;
		this.trail.startWidth = this.widthStart;
		this.trail.endWidth = this.widthEnd;
		this.trail.time = this.lifeTime;
	
		this.trans = transform;
		
		this.centerPositions = new LinkedList<Vector3> ();
		// Seeding one centre keeps centerPositions one entry longer than each vertex list, so
		// First in TryAddVertices is never null.
		this.centerPositions.AddFirst (this.trans.position);
		
		this.leftVertices = new LinkedList<Vertex> ();
		this.rightVertices = new LinkedList<Vertex> ();
		
		GetComponent<Renderer>().material.mainTexture.wrapMode = TextureWrapMode.Repeat;
	}

	protected override void UpdateProcess()
	{
		if (!pausing)
		{
			bool requiresRender = false;
			requiresRender |= TryAddVertices ();
			requiresRender |= TryRemoveVertices ();
			
			if (requiresRender)
			{
				if (this.widthStart != this.widthEnd)
				{
					SetVertexWidths ();
				}
				SetMesh ();
			}
		}
	}
	
	private bool TryAddVertices ()
	{
		bool addedVertex = false;
		Vector3 lastCenterPosition = this.centerPositions.First.Value;
		if ((lastCenterPosition - this.trans.position).sqrMagnitude > this.vertexDistanceMin * this.vertexDistanceMin)
		{
			// 中视点速度方向
			Vector3 centerVelocity = (this.trans.position - lastCenterPosition);
			// Crossing with renderDirection gives the in-plane perpendicular: moving along +x
			// yields (0,-1,0), so the left vertex lands widthStart/2 above the path and the right
			// one below.
			Vector3 centerDirection = centerVelocity.normalized;
			
			// 法向方向
			Vector3 temporrayViewDirection = Vector3.Cross (this.renderDirection, centerDirection); 
			
			// 左粒子和右粒子的坐标
			Vector3 leftVertexPosition = this.trans.position + temporrayViewDirection * -this.widthStart * 0.5f;
			Vector3 rightVertexPosition = this.trans.position + temporrayViewDirection * this.widthStart * 0.5f;
			
			// 添加左右粒子和中心坐标
			this.leftVertices.AddFirst (
				new Vertex (leftVertexPosition, 
						    this.trans.position, 
						    (leftVertexPosition - this.trans.position).normalized));
			
			this.rightVertices.AddFirst (
				new Vertex (rightVertexPosition, 
							this.trans.position, 
							(rightVertexPosition - this.trans.position).normalized));
			
			this.centerPositions.AddFirst (this.trans.position);
			
			addedVertex = true;
		}
		return addedVertex;
	}
	
	private bool TryRemoveVertices ()
	{
		bool removedVertex = false;
		LinkedListNode<Vertex> currentNode = this.leftVertices.Last;
		// The oldest pairs sit at the tail; removal stops at the first still alive, and the
		// matching right vertex and centre go with each.
		while (currentNode != null && currentNode.Value.TimeAlive > this.lifeTime)
		{
			this.leftVertices.RemoveLast ();
			currentNode = this.leftVertices.Last;
			
			this.rightVertices.RemoveLast ();
			this.centerPositions.RemoveLast ();
			
			removedVertex = true;
		}
		return removedVertex;
	}
	
	private void SetVertexWidths ()
	{
		LinkedListNode<Vertex> leftNode, rightNode;
		leftNode = this.leftVertices.First;
		rightNode = this.rightVertices.First;
		
		// Vertices younger than changeTime keep full width; older ones narrow linearly to widthEnd
		// at lifeTime. With changeTime 0, lifeTime 1 and widths 1 to 0, a vertex 0.5 s old gets
		// width 0.5, so each edge sits 0.25 from the centre.
		float widthChange = this.widthStart - widthEnd;
		float timeChangeTime = this.lifeTime - this.changeTime;
		
		while (leftNode != null)
		{
			Vertex left = leftNode.Value;
			Vertex right = rightNode.Value;
			if (left.TimeAlive > this.changeTime)
			{
				float partDecreaseComplete = (left.TimeAlive - this.changeTime) / timeChangeTime;
				float width = this.widthStart - widthChange * partDecreaseComplete;
				float widthHalf = width * 0.5f;
				
				left.AdjustWidth (widthHalf);
				right.AdjustWidth (widthHalf);
			}
			
			leftNode = leftNode.Next;
			rightNode = rightNode.Next;
		}
	}
	
	private void SetMesh ()
	{
		if (this.centerPositions.Count < 2)
		{
			return;
		}
		
		//每2个parcile存放的是一个顶点的数据 
		
		Vector2[] vertices = new Vector2[leftVertices.Count * 2]; 
		LinkedListNode<Vertex> leftNode = this.leftVertices.First; 
		LinkedListNode<Vertex> rightNode = this.rightVertices.First; 
		 
		float totalDistance = 0f;
		Vector3 cornerPosition = Vector3.zero;
		Vector3 lastCornerPosition = Vector3.zero;
		Vertex left, right;
		for (int i = 0; i < this.leftVertices.Count; ++i)
		{
			left = leftNode.Value;
			right = rightNode.Value;
			
			// Pair midpoints trace the path; summing the gaps between them gives the trail length,
			// used as the texture repeat count per widthStart, so 5 units with widthStart 1
			// repeats it 5 times.
			cornerPosition = (left.Position + right.Position) / 2f;
			
			vertices[i * 2] = left.Position;
			vertices[i * 2 + 1] = right.Position;
			
			if (i > 0)
			{
				Vector3 distance = lastCornerPosition - cornerPosition;
				totalDistance += distance.magnitude;
			}
			
			lastCornerPosition = cornerPosition;
			
			leftNode = leftNode.Next;
			rightNode = rightNode.Next;
		}
		
		// 纹理长度适应运动长度
		trail.material.SetTextureScale ("_MainTex", new Vector2 (totalDistance/widthStart, 1f)); 
		
		
		int layerMask = (1 << LayerMask.NameToLayer("Player"));
		layerMask |= (1 << LayerMask.NameToLayer("Enemy"));
		
		List<Collider2D> collisionList = new List<Collider2D> ();
		// Casts from each pair's right vertex to the next older pair's left vertex; with three
		// pairs that is indices 1 to 2 and 3 to 4, diagonals across each strip segment.
		for (int i = 1; i < leftVertices.Count * 2 - 2; i += 2)
		{
			RaycastHit2D[] hitInfo =  Physics2D.LinecastAll (vertices[i], vertices[i + 1], layerMask);
		
			foreach (RaycastHit2D item in hitInfo)
			{
				// Deduplicates so a collider crossed by several diagonals is messaged once per
				// call.
				if (collisionList.IndexOf (item.collider) < 0)
				{
					collisionList.Add (item.collider);
				}
			}
		}
		
		foreach (Collider2D item in collisionList)
		{
			item.transform.gameObject.SendMessage ("OnTriggerEnter2D", base.GetComponent<Collider2D> ());
		}

	}
}
