/*
 * Awake builds Root from the assigned model and hands it to the view.
 */
using EZData;
using UnityEngine;



public class ViewModel : MonoBehaviour
	{
		public NguiRootContext View;
		public GameLogic Model;

	    public Root Root { get; private set; }

		void Awake()
		{
	        Root = new Root(Model);
            View.SetContext(Root);
		}
	}
