// Stands in for the game's TaleWorlds.MountAndBlade: the module base class, the mission with its
// behaviours, teams and agents, as plain objects that a host (the example, the tests) fills in
// and drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using TaleWorlds.Core;
using TaleWorlds.Engine;

namespace TaleWorlds.MountAndBlade
{
    public abstract class MBSubModuleBase
    {
        // Plays the game's loader: creates the SubModuleClassType that a module's SubModule.xml
        // names from the DLL it names, and calls OnSubModuleLoad.
        public static MBSubModuleBase LoadSubModule(string subModuleXmlPath)
        {
            XElement subModule = XDocument.Load(subModuleXmlPath).Descendants("SubModule").First();
            string dllName = subModule.Element("DLLName").Attribute("value").Value;
            string typeName = subModule.Element("SubModuleClassType").Attribute("value").Value;
            Type type = Assembly.Load(new AssemblyName(Path.GetFileNameWithoutExtension(dllName))).GetType(typeName, true);
            MBSubModuleBase instance = (MBSubModuleBase)Activator.CreateInstance(type);
            instance.OnSubModuleLoad();
            return instance;
        }

        protected virtual void OnSubModuleLoad()
        {
        }

        public virtual void OnMissionBehaviorInitialize(Mission mission)
        {
        }
    }

    public abstract class MissionBehavior
    {
        public virtual void OnDeploymentFinished()
        {
        }

        public virtual void OnMissionTick(float dt)
        {
        }
    }

    public abstract class MissionLogic : MissionBehavior
    {
    }

    public class DeploymentMissionController : MissionLogic
    {
    }

    public class SiegeDeploymentMissionController : MissionLogic
    {
    }

    public class CustomBattleAgentLogic : MissionLogic
    {
    }

    public class Agent
    {
        public BasicCharacterObject Character { get; set; }
    }

    public class Team
    {
        public List<Agent> ActiveAgents { get; } = new List<Agent>();
    }

    public class Mission
    {
        public static Mission Current { get; set; }

        public List<MissionBehavior> MissionBehaviors { get; } = new List<MissionBehavior>();

        public List<MissionLogic> MissionLogics => MissionBehaviors.OfType<MissionLogic>().ToList();

        public Scene Scene { get; } = new Scene();

        public Team PlayerTeam { get; set; }

        public Agent MainAgent { get; set; }

        public void AddMissionBehavior(MissionBehavior missionBehavior)
        {
            MissionBehaviors.Add(missionBehavior);
        }

        // The host ends the deployment phase and ticks the battle, as the game does each frame.
        public void OnDeploymentFinished()
        {
            foreach (MissionBehavior behavior in MissionBehaviors)
            {
                behavior.OnDeploymentFinished();
            }
        }

        public void Tick(float dt)
        {
            foreach (MissionBehavior behavior in MissionBehaviors)
            {
                behavior.OnMissionTick(dt);
            }
        }
    }
}
