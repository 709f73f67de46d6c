using UnityEngine;

/// <summary>
/// Older garage using immediate-mode GUI buttons to cycle through cars and open the city scene.
/// </summary>
public class NextCar : MonoBehaviour {

	//script to toggle between cars in the garage screen

	public GameObject[] cars;


	int i;

	void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width/2-100,Screen.height-70,200,50),"ChangeCar"))//creates a GUI button for switching cars, returns true if pressed
			SelectNext();


		if(GUI.Button(new Rect(100,70,200,50),"Go to City"))//creates a GUI button to start the game
			clickStart();
	}

	/// <summary>
	/// Needs at least one car; with an empty array cars[0] throws.
	/// </summary>
	void Start () 
	{
		for(i=0;i<=cars.Length-1;i++)//disables all cars in scene
			cars[i].gameObject.SetActive(false);

		cars[0].gameObject.SetActive(true);//enables only the first car in the scene
	
		i=0;//set counter to the first car object
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void SelectNext()//function to switch the active car
	{


		cars[i].gameObject.SetActive(false);	//when a button is pressed disable the current car


		// Wraps from the last car back to the first.
		if(i==cars.Length-1)					//after the last car go back to the first one
			i=0;
		else									//else goes to the next
			i++;

		cars[i].gameObject.SetActive(true);		//and enables the new center car

	}



	public void clickStart()
	{
		TransitionManager.Instance.navigateToScene("MafiaCity");			//switch to the city scene
	}

}
