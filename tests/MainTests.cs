/*
 * Loads the module through its SubModule.xml, the way the game does, and checks two things: how
 * settings are read from config.xml, and which missions get RunRS added when Main initialises its
 * behaviours.
 */
using Reinforcement_System;
using TaleWorlds.Library;
using TaleWorlds.MountAndBlade;

namespace ReinforcementSystem.Tests;

public class MainTests
{
    [Fact]
    public void Loading_the_module_reads_its_config_xml_and_keeps_the_defaults_of_what_is_missing()
    {
        string subModuleXml = Path.Combine(World.RepoRoot, "Modules", "ReinforcementSystem", "SubModule.xml");
        // An empty temporary game root has no config.xml, so every default must be kept.
        string gameRoot = Directory.CreateTempSubdirectory().FullName;
        BasePath.Name = gameRoot;
        var defaults = new Settings();

        Assert.IsType<Main>(MBSubModuleBase.LoadSubModule(subModuleXml));
        Assert.Equal((defaults.SearchRadius, defaults.JoinChance, defaults.CheckInterval),
            (Settings.Instance.SearchRadius, Settings.Instance.JoinChance, Settings.Instance.CheckInterval));

        string moduleFolder = Directory.CreateDirectory(Path.Combine(gameRoot, "Modules", "ReinforcementSystem")).FullName;
        // Only two settings are given, so CheckInterval has to keep its default.
        File.WriteAllText(Path.Combine(moduleFolder, "config.xml"), "<Config><SearchRadius>2.5</SearchRadius><JoinChance>80</JoinChance></Config>");
        MBSubModuleBase.LoadSubModule(subModuleXml);
        Assert.Equal((2.5f, 80, defaults.CheckInterval),
            (Settings.Instance.SearchRadius, Settings.Instance.JoinChance, Settings.Instance.CheckInterval));
    }

    [Fact]
    public void Only_field_battles_with_a_deployment_phase_get_RunRS()
    {
        static bool GetsRunRS(params MissionLogic[] logics)
        {
            var mission = new Mission();
            foreach (MissionLogic logic in logics)
            {
                mission.AddMissionBehavior(logic);
            }
            new Main().OnMissionBehaviorInitialize(mission);
            return mission.MissionBehaviors.OfType<RunRS>().Any();
        }

        Assert.True(GetsRunRS(new DeploymentMissionController()));
        // Custom battles are excluded even though they have a deployment phase.
        Assert.False(GetsRunRS(new DeploymentMissionController(), new CustomBattleAgentLogic()));
        // Siege deployment rules RunRS out.
        Assert.False(GetsRunRS(new DeploymentMissionController(), new SiegeDeploymentMissionController()));
        // A mission without a deployment controller gets no RunRS.
        Assert.False(GetsRunRS());
    }
}
