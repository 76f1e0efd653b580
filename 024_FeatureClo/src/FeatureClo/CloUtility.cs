/*
 * Builds and tidies CLO schedules, which are ordered scenes that each pair a working-hours value
 * with a dim level. Two generators fill a new ContainerParameter with scenes stepped at regular
 * intervals. Two RemoveDuplicateScenes overloads collapse runs of equal neighbouring scenes: one
 * works on view-model schedules and the other on plain CloScene lists.
 */
using System;
using System.Collections.Generic;

using FeatureGenerics.ViewModel;

namespace FeatureClo
{
    
    #region CloUtility class

    public static class CloUtility
    {
        #region Public methods

        public static ContainerParameter<CLOScene> GetDefaultSchedule(int stepValue, int cloMaxWorkingHours, int cloMaxDimLevel)
        {
            // Working hours step evenly while dim level grows with the square of the index. For
            // example, cloMaxWorkingHours 150 gives hours 1, 11, …, 141. Dim levels are 1 + i²/15
            // truncated, so i=3 gives 1, and i=14 gives 1 + 13.07, which truncates to 14.
            float intervalWorkingHours = cloMaxWorkingHours / 15f;
            int intervalDimmingLevel = 0;
            float startWorkingHours = 1;
            ContainerParameter<CLOScene> splineCurves = new ContainerParameter<CLOScene>("", "");

            // This always makes exactly 15 scenes, and the step is max/15, so the last scene's
            // hours stay below the maximum.
            for (int i = 0; i < 15; i++)
            {
                splineCurves.Parameters.Add(new CLOScene(stepValue, cloMaxWorkingHours, cloMaxDimLevel)
                {
                    DimLevel = { Value = (int)(1 + (Math.Pow(intervalDimmingLevel, 2) / (15 * 1))) },
                    WorkingHours = { Value = (int)startWorkingHours}
                });
                startWorkingHours += intervalWorkingHours;
                intervalDimmingLevel++;
            }

            return splineCurves;
        }

        public static ContainerParameter<CLOScene> GetLineairSchedule(int stepValue, int cloMaxWorkingHours, int cloMaxDimLevel, int numberOfScenes, int startLevel, int stopLevel, int stopWorkingHours)
        {
            float intervalWorkingHours = stopWorkingHours / (float)(numberOfScenes-1);
            float intervalDimmingLevel = (stopLevel - startLevel) / (float)(numberOfScenes-1);

            float currentWorkingHours = startLevel;
            float currentDimmingLevel = 1;
            int i = 0;
            ContainerParameter<CLOScene> splineCurves = new ContainerParameter<CLOScene>("", "");

            for (; i < numberOfScenes; i++)
            {
                CLOScene scene = new CLOScene(stepValue, cloMaxWorkingHours, cloMaxDimLevel)
                {
                                            };

                // DimLevel comes from currentWorkingHours, which starts at startLevel and steps by
                // intervalDimmingLevel. The last scene is set to stopLevel exactly. WorkingHours
                // comes from currentDimmingLevel, which starts at 1 and steps by
                // intervalWorkingHours. For example, 5 scenes from level 2 to 10 over 100 hours
                // give dim levels 2, 4, 6, 8, 10 and hours 1, 26, 51, 76, 101.
                scene.DimLevel.Value = (i == (numberOfScenes-1)) ? stopLevel : (int)currentWorkingHours;
                scene.WorkingHours.Value = (int)currentDimmingLevel;
                currentWorkingHours += intervalDimmingLevel;
                currentDimmingLevel += intervalWorkingHours;
                splineCurves.Parameters.Add(scene);
             
            }
           

            return splineCurves;
        }

        public static ContainerParameter<CLOScene> RemoveDuplicateScenes(ContainerParameter<CLOScene> schedule)
        {
            int totalNrOfScenes = schedule.Parameters.Count;

            // If we have less than 2 scenes, we cannot work with this
            if (totalNrOfScenes < 2)
            {
                // The same instance is returned here, whereas the list overload returns a copy.
                return schedule;
            }

            var returnValue = new ContainerParameter<CLOScene>("", "");
            returnValue.Parameters.Add(schedule.Parameters[0]);
            for (int i = 1; i < schedule.Parameters.Count; ++i)
            {
                // Each scene is compared with its neighbour in the input, not with the last scene
                // kept. A run A, A, A collapses to one A, but A, B, A keeps all three.
                if (schedule.Parameters[i].Equals(schedule.Parameters[i - 1]))
                    continue;

                returnValue.Parameters.Add(schedule.Parameters[i]);

            }
            return returnValue;
        }

        /// <summary>
        /// Treats two neighbouring scenes as duplicates only when both time and dim level match.
        /// The result is always a new list, so a caller may pad it without changing the scenes given.
        /// </summary>
        public static List<CloScene> RemoveDuplicateScenes(List<CloScene> scenes)
        {
            int totalNrOfScenes = scenes.Count;

            // If we have less than 2 scenes, we cannot work with this
            if (totalNrOfScenes < 2)
            {
                return new List<CloScene>(scenes);
            }

            var returnValue = new List<CloScene>();
            returnValue.Add(scenes[0]);
            for (int i = 1; i < scenes.Count; ++i)
            {
                // Checks time first and then dim level; a scene is dropped only when both equal
                // the previous input scene.
                int currentSceneTime = scenes[i].Time;
                int previousSceneTime = scenes[i - 1].Time;

                if (currentSceneTime == previousSceneTime)
                {
                    if (scenes[i].DimLevel == scenes[i - 1].DimLevel)
                        continue;
                }

                returnValue.Add(scenes[i]);
            }

            return returnValue;
        }

        #endregion
    }

    #endregion
}
