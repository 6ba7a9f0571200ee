/*
 * Declares four delegate types with one shared shape: a single Scene argument and no return value.
 */
using Quasario.Common;

namespace lanveren;

public delegate void CurrentSceneChangedEventHandler(Scene scene);
public delegate void SceneModifiedEventHandler(Scene scene);
public delegate void SceneDeletedEventHandler(Scene scene);
public delegate void SceneAddedEventHandler(Scene scene);
