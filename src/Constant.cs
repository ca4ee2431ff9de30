/*
 * Builds a static table of task groups when a Constant component wakes. Each Task pairs a
 * taskCount with the TaskType values in taskList, and Awake appends twelve of them to
 * TASK_PER_LEVEL in a fixed order, so an entry's index is its position in that sequence. Other
 * code reads the table through the static field, so it holds entries only after some Constant has
 * run Awake.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class Task
{
    /// <summary>
    /// In every entry built here taskCount equals taskList.Count; the two are set separately, so
    /// keep them in step when editing.
    /// </summary>
    public int taskCount;
    public List<TaskType> taskList = new List<TaskType>();
}
public class Constant : MonoBehaviour
{
   /// <summary>
   /// Static, so the list outlives the component and is shared by all instances; nothing here
   /// clears it, so each further Awake appends another twelve entries.
   /// </summary>
   public static  List<Task> TASK_PER_LEVEL = new List<Task>();

    void Awake()
    {
        // One variable c is reused: each block assigns a new Task before filling it, so entries
        // already in the list are left unchanged.
        Task c = new Task();
        c.taskCount = 1;
        c.taskList.Add(TaskType.Soap);
        TASK_PER_LEVEL.Add(c);
        

        c = new Task();
        c.taskCount = 2;
        c.taskList.Add(TaskType.Eat);
        c.taskList.Add(TaskType.Brush);
        TASK_PER_LEVEL.Add(c);

        c = new Task();
        c.taskCount = 1;
        c.taskList.Add(TaskType.NailCut);
        TASK_PER_LEVEL.Add(c);
        c = new Task();
        c.taskCount = 1;
        c.taskList.Add(TaskType.InjectionVirus);
        TASK_PER_LEVEL.Add(c);

       

        c = new Task();
        c.taskCount = 2;
        c.taskList.Add(TaskType.NailCut);
        c.taskList.Add(TaskType.Eat);
        TASK_PER_LEVEL.Add(c);

        
        c = new Task();
        c.taskCount = 2;
        c.taskList.Add(TaskType.InjectionXRay);
        c.taskList.Add(TaskType.Brush);

        TASK_PER_LEVEL.Add(c);


        c = new Task();
        c.taskCount =2;
        c.taskList.Add(TaskType.InjectionSkinExamine);
        c.taskList.Add(TaskType.Eat);
        
       
        TASK_PER_LEVEL.Add(c);

        c = new Task();
        c.taskCount = 2;
        c.taskList.Add(TaskType.InjectionLaser);
        c.taskList.Add(TaskType.Soap);
        TASK_PER_LEVEL.Add(c);

        c = new Task();
        c.taskCount = 3;
        c.taskList.Add(TaskType.NailCut);
        c.taskList.Add(TaskType.Brush);
        c.taskList.Add(TaskType.Soap);
        TASK_PER_LEVEL.Add(c);

        c = new Task();
        c.taskCount = 3;
        c.taskList.Add(TaskType.Brush);
        c.taskList.Add(TaskType.NailCut);
        c.taskList.Add(TaskType.Surgery);
        TASK_PER_LEVEL.Add(c);

        c = new Task();
        c.taskCount = 2;
        c.taskList.Add(TaskType.Eat);
        c.taskList.Add(TaskType.SurgeryVirus);
        TASK_PER_LEVEL.Add(c);

        c = new Task();
        c.taskCount = 4;
        c.taskList.Add(TaskType.NailCut);
        c.taskList.Add(TaskType.Eat);
        c.taskList.Add(TaskType.Brush);
        c.taskList.Add(TaskType.SurgeryVirus);
        TASK_PER_LEVEL.Add(c);



    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
