/*
 * Loads the mod's settings from an XML file when the module loads. At each mission start, it adds
 * a RunRS behavior only when the mission has a deployment controller, no siege deployment
 * controller and no custom battle agent logic.
 */
using System.Linq;
using TaleWorlds.Engine;
using TaleWorlds.CampaignSystem;
using TaleWorlds.MountAndBlade;
using System.IO;
using System.Collections.Concurrent;
using TaleWorlds.CampaignSystem.Encounters;
using System.Xml.XPath;
using System.Xml.Schema;
using TaleWorlds.Library;

namespace Reinforcement_System
{
    public class Main : MBSubModuleBase
    {
        protected override void OnSubModuleLoad()
        {
            base.OnSubModuleLoad();
            // The path resolves to Modules/ReinforcementSystem/config.xml under the game's base
            // folder, and the loaded result is kept in the shared Settings.Instance.
            Settings.Instance = SettingsLoader.LoadSettings(Path.Combine(BasePath.Name, "Modules", "ReinforcementSystem", "config.xml"));
        }

        public override void OnMissionBehaviorInitialize(Mission mission)
        {
            base.OnMissionBehaviorInitialize(mission);

            try
            {
                if (mission != null && mission.MissionLogics != null)
                {
                    // The checks run in order: custom battles are excluded first, then siege
                    // deployments, and RunRS is added only if a plain DeploymentMissionController
                    // is present.
                    if (!mission.MissionLogics.OfType<CustomBattleAgentLogic>().Any())
                    {
                        if (!mission.MissionLogics.OfType<SiegeDeploymentMissionController>().Any())
                        {
                            if (mission.MissionLogics.OfType<DeploymentMissionController>().Any())
                            {
                                mission.AddMissionBehavior(new RunRS());
                            }
                        }
                    }
                }
            }
            catch
            {
                
            }
            return;
        }
    }
}
