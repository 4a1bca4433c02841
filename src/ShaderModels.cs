/*
 * Serializable enum of four shader levels; declaration order gives ascending values zero to three.
 */
using System;

[Serializable]
public enum ShaderModels
{
	Dinosaur,
	ShaderModel1,
	ShaderModel2,
	ShaderModel3
}
