/*
 * Tests the data side. GameDataManager parses level and stage JSON, the Test component copies that
 * parsed data into its assets, and GameTool saves a JSON file and reads it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests
{
    /// <summary>
    /// One stage with one section; the test reads back stageName, answer, answer_x and answer_h.
    /// </summary>
    private const string Level = "{\"stage\":[{\"stageId\":1,\"stageName\":\"Park\",\"illust\":\"park.png\",\"section\":[{\"sectionId\":2,\"question\":\"Where is the cat?\",\"answer\":\"tree\",\"hint\":\"Look up\",\"answer_x\":10,\"answer_y\":20,\"answer_w\":30,\"answer_h\":40,\"answer_image\":\"cat.png\"}]}]}";
    private const string Stages = "{\"stageNum\":1,\"stage\":[{\"stageId\":1,\"CnStagePath\":\"cn/1\",\"EnStagePath\":\"en/1\",\"RuStagePath\":\"ru/1\",\"sectionNum\":12}]}";

    [Fact]
    public void LevelAndStageJsonAreParsed_EmptyTextChangesNothing()
    {
        var data = GameDataManager.Instance;
        // GameDataManager.Instance lives across tests, so the new level is found at the list
        // length taken before the update.
        int count = data.jsonDataList.Count;
        // Both updates return 1 after parsing text and 0 for empty or null text.
        Assert.Equal(1, data.UpdateData(Level));
        Assert.Equal(1, data.UpdateStageNum(Stages));
        var stage = data.jsonDataList[count].stage[0];
        Assert.Equal(("Park", "tree", 10, 40), (stage.stageName, stage.section[0].answer, stage.section[0].answer_x, stage.section[0].answer_h));
        Assert.Equal((1, "en/1", 12), (data.stageConfig.stageNum, data.stageConfig.stage[0].EnStagePath, data.stageConfig.stage[0].sectionNum));

        var stageConfig = data.stageConfig;
        // Empty and null text leave the list length and the stageConfig reference unchanged.
        Assert.Equal(0, data.UpdateData(""));
        Assert.Equal(0, data.UpdateStageNum(null));
        Assert.Equal(count + 1, data.jsonDataList.Count);
        Assert.Same(stageConfig, data.stageConfig);
    }

    [Fact]
    public void TestComponentBakesParsedLevelsIntoItsAssets()
    {
        Engine.Reset();
        GameDataManager.Instance.UpdateData(Level);
        GameDataManager.Instance.UpdateStageNum(Stages);
        var baker = new GameObject("Test").AddComponent<Test>();
        baker.jsonData = new JsonDataGrounp();
        baker.stageConfig = new StageDataGrounp { stageConfig = new List<StageConfigData>() };
        // One 0.02-second frame is enough for the component to take the manager's list and stage
        // config by reference.
        Engine.Run(0.02f);
        Assert.Same(GameDataManager.Instance.jsonDataList, baker.jsonData.jsonDataGrounp);
        Assert.Same(GameDataManager.Instance.stageConfig, Assert.Single(baker.stageConfig.stageConfig));
    }

    [Fact]
    public void GameToolSavesToANewFileAndOverAnOldOne()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        // A shorter save after a longer one checks that no bytes of the old file are left to spoil
        // the JSON read back.
        foreach (string name in new[] { "a long first name", "short" })
        {
            GameTool.Save(path, new StageData { stageId = 3, stageName = name });
            var read = GameTool.GetData<StageData>(path);
            Assert.Equal((3, name), (read.stageId, read.stageName));
        }
        File.Delete(path);
    }
}
