/*
 * Runs one level as a sequence of tasks indexed by NumberofTaskCompleted. Each task picks a
 * vehicle from LevelVehicles through VManager, places it at a starting point and shows one parking
 * pointer. OnEnable must run before SetUpLevel, because it gathers the starting points from the
 * first child and the pointers from the second. MoveToNextTask hides the current vehicle and
 * pointer, advances the count and sets up the next task.
 */
using UnityEngine;

public class LevelScript : MonoBehaviour
{
    GameObject[] ParkingPointers;
    GameObject Arrow;
    Vector3 ArrowTarget;
    public VManager VehicleActivator;
    public UIManager UManager;
    public string LevelName;
    public int NumberofTask;
    public int NumberofTaskCompleted = 0;
    public Transform[] StartingPositions;
    public int[] LevelVehicles;
    public string[] Objectives;
    public int Stars;
    public int Time;

    void OnEnable()
    {
        LevelName = gameObject.name; 
        for(int i=0; i<transform.GetChild(0).childCount; i++)
        {
            // This fills the array sized in the inspector, so it needs at least as many slots as
            // the first child has children.
            StartingPositions[i] = transform.GetChild(0).GetChild(i);
        }
        GetParkingPointers();    
    }

void GetParkingPointers()
    {
        ParkingPointers = new GameObject[transform.GetChild(1).childCount];
        for (int i=0; i<transform.GetChild(1).childCount; i++)
        {
            ParkingPointers[i] = transform.GetChild(1).GetChild(i).gameObject;
        }
         for (int i = 0; i < ParkingPointers.Length; i++)
        {
            ParkingPointers[i].SetActive(false);
        }
    }

    public void SetUpLevel()
    {
       
    GameObject Vehicle = VehicleActivator.SetActiveVehicleByIndex(LevelVehicles[NumberofTaskCompleted]);
       
       
        ParkingPointers[NumberofTaskCompleted].SetActive(true);
        // Vehicles at indices 9 and 10 get no arrow, and Update skips them with the same test.
        if (VehicleActivator.Index!=9 && VehicleActivator.Index!=10)
        {
            Arrow = Vehicle.GetComponent<EVP.GUIStandardInput>().Arrow;
            Debug.Log("aaaaaaaa = "+ParkingPointers[NumberofTaskCompleted].transform.localPosition);
            ArrowTarget = ParkingPointers[NumberofTaskCompleted].transform.position;
        }
        
        // With one task done, the vehicle for LevelVehicles[1] goes to the second starting point
        // and the second pointer is shown.
        Vehicle.transform.position = StartingPositions[NumberofTaskCompleted].position;
        Vehicle.transform.rotation = StartingPositions[NumberofTaskCompleted].rotation;
        

    }

    void Update()
    {
        if (VehicleActivator.Index != 9 && VehicleActivator.Index != 10)
        {
            Arrow.transform.LookAt(ArrowTarget);
        }
    }

    public void MoveToNextTask()
    {

        VehicleActivator.DeActiveVehicleByIndex(LevelVehicles[NumberofTaskCompleted]);
        ParkingPointers[NumberofTaskCompleted].SetActive(false);
        NumberofTaskCompleted++;
        // The level ends when the completed count reaches NumberofTask, and UIManager.TaskCompleted
        // then completes it. Otherwise the next task's vehicle and pointer are set up.
        if (NumberofTask != NumberofTaskCompleted)
        {
            SetUpLevel();
        }
    }
}
