/*
 * Maps a progress value through the easing curve chosen by an Ease value, and returns the weight
 * that Tweener and FloatInterpolator use to blend from start to end. The locals b = 0, c = 1 and d
 * = 1 fix every formula to unit space. The curves therefore run from 0 at input 0 to 1 at input 1,
 * up to float rounding, while the Back and Elastic curves leave [0, 1] in between. The branch is
 * chosen by comparing ease against each case in turn, and the bounce curves are built by calling
 * Lerp recursively.
 */
using System;
using UnityEngine;

[Serializable]
public class Interpolation
{
		public float time;

		public static float Lerp (float theTime, Ease ease)
		{
				float s = 1.70158f;
				float t = theTime;
				int b = 0;
				float c = 1f;
				float d = 1f;
				float p = 0.3f;
				float shift = 0f;
				int amplitude = 0;
				// With d = 1 this equals t, and the branches that split into halves divide by d /
				// 2 = 0.5 instead.
				float scaledT = t / d;
				// Ease.None and any value matched by no branch fall through to this linear result.
				float result = t;
				if (ease == Ease.InQuad) {
						// t squared: 0.5 gives 0.25.
						result = c * scaledT * scaledT + b;
				} else {
						if (ease == Ease.OutQuad) {
								// t * (2 - t): 0.5 gives 0.75.
								result = c * -1f * scaledT * (t - 2f) + b;
						} else {
								if (ease == Ease.InOutQuad) {
										// Doubling t makes each half span 0 to 1: 0.25 gives 0.5²
										// / 2 = 0.125, and 0.75 gives 0.875 through the second
										// formula.
										scaledT = t / (d / 2f);
										if (scaledT < 1f) {
												return c / 2f * (scaledT * scaledT) + b;
										}
										scaledT -= 1f;
										result = c * -1f / 2f * (scaledT * (scaledT - 2f) - 1f) + b;
								} else {
										if (ease == Ease.InSin) {
												// 1 - cos(t·π/2): 0.5 gives about 0.293.
												result = c * -1f * Mathf.Cos (t / d * (Mathf.PI / 2f)) + c + b;
										} else {
												if (ease == Ease.OutSin) {
														// sin(t·π/2): 0.5 gives about 0.707.
														result = c * Mathf.Sin (t / d * (Mathf.PI / 2f)) + b;
												} else {
														if (ease == Ease.InOutSin) {
																// (1 - cos(π·t)) / 2: 0.25 gives about 0.146 and 0.5
																// gives exactly 0.5.
																result = c * -1f / 2f * (Mathf.Cos (Mathf.PI * t / d) - 1f) + b;
														} else {
																if (ease == Ease.InBounce) {
																		// Mirror image of OutBounce, computed as 1 -
																		// OutBounce(1 - t), so the ends stay at 0 and 1.
																		result = c - Interpolation.Lerp (1f - t, Ease.OutBounce) + b;
																} else {
																		if (ease == Ease.OutBounce) {
																				t /= d;
																				// The value of t picks one of four parabola
																				// segments. For example, 0.2 gives 7.5625 × 0.04 =
																				// 0.3025, and 1 lands in the last segment, where
																				// 7.5625 × 0.0455² + 0.984375 ≈ 1.
																				if (t < 0.363636374473572) {
																						result = c * (7.5625f * t * t) + b;
																				} else {
																						if (t < 0.727272748947144) {
																								t -= 0.545454561710358f;
																								result = c * (7.5625f * t * t + 0.75f) + b;
																						} else {
																								if (t < 0.90909093618393) {
																										t -= 0.8181818f;
																										result = c * (7.5625f * t * t + 0.9375f) + b;
																								} else {
																										t -= 0.95454544f;
																										result = c * (7.5625f * t * t + 0.984375f) + b;
																								}
																						}
																				}
																		} else {
																				if (ease == Ease.InOutBounce) {
																						// The first half runs InBounce at double speed
																						// scaled into [0, 0.5], and the second half runs
																						// OutBounce scaled into [0.5, 1].
																						if (t < d / 2f) {
																								result = Interpolation.Lerp (t * 2f, Ease.InBounce) * 0.5f + b;
																						} else {
																								result = Interpolation.Lerp (t * 2f - d, Ease.OutBounce) * 0.5f + c * 0.5f + b;
																						}
																				} else {
																						if (ease == Ease.InCirc) {
																								t /= d;
																								// 1 - sqrt(1 - t²). The callers keep t within [0,
																								// 1], which keeps the square-root argument
																								// non-negative.
																								result = c * -1f * (Mathf.Sqrt (1f - t * t) - 1f) + b;
																						} else {
																								if (ease == Ease.OutCirc) {
																										// sqrt(1 - (t - 1)²): 0.5 gives about 0.866.
																										t = t / d - 1f;
																										result = c * Mathf.Sqrt (1f - t * t) + b;
																								} else {
																										if (ease == Ease.InOutCirc) {
																												// Each half is a circular arc scaled by 1/2, and 0.5
																												// reaches the second branch with t = -1, giving
																												// exactly 0.5.
																												t /= d / 2f;
																												if (t < 1f) {
																														result = c * -1f / 2f * (Mathf.Sqrt (1f - t * t) - 1f) + b;
																												} else {
																														t -= 2f;
																														result = c / 2f * (Mathf.Sqrt (1f - t * t) + 1f) + b;
																												}
																										} else {
																												if (ease == Ease.InExpo) {
																														// The guard returns exactly 0, since the formula
																														// alone gives 2^-10 ≈ 0.001 at t = 0.
																														if (t != 0f) {
																																result = c * Mathf.Pow (2f, 10f * (t / d - 1f)) + b;
																														} else {
																																result = b;
																														}
																												} else {
																														if (ease == Ease.OutExpo) {
																																// The guard returns exactly 1, since the formula
																																// alone falls short by about 0.001 at t = 1.
																																if (t != d) {
																																		result = c * (Mathf.Pow (2f, -10f * t / d) * -1f + 1f) + b;
																																} else {
																																		result = b + c;
																																}
																														} else {
																																if (ease == Ease.InOutExpo) {
																																		// Both ends are returned exactly, and each half then
																																		// uses a scaled exponential, so 0.5 gives 0.5.
																																		if (t == 0f) {
																																				return b;
																																		}
																																		if (t == d) {
																																				return b + c;
																																		}
																																		t /= d / 2f;
																																		if (t < 1f) {
																																				result = c / 2f * Mathf.Pow (2f, 10f * (t - 1f)) + b;
																																		} else {
																																				t -= 1f;
																																				result = c / 2f * (Mathf.Pow (2f, -10f * t) * -1f + 2f) + b;
																																		}
																																} else {
																																		if (ease == Ease.InCubic) {
																																				// t cubed: 0.5 gives 0.125, and OutCubic mirrors
																																				// this to 0.875.
																																				t /= d;
																																				result = c * t * t * t + b;
																																		} else {
																																				if (ease == Ease.OutCubic) {
																																						t = t / d - 1f;
																																						result = c * (t * t * t + 1f) + b;
																																				} else {
																																						if (ease == Ease.InOutCubic) {
																																								// Each half is a cubic scaled by 1/2, so 0.25 gives
																																								// 0.0625.
																																								t /= d / 2f;
																																								if (t < 1f) {
																																										result = c / 2f * t * t * t + b;
																																								} else {
																																										t -= 2f;
																																										result = c / 2f * (t * t * t + 2f) + b;
																																								}
																																						} else {
																																								if (ease == Ease.InBack) {
																																										t /= d;
																																										// Dips below 0 before rising: 0.5 gives 0.25 ×
																																										// (2.70158 × 0.5 − 1.70158) ≈ −0.088.
																																										result = c * t * t * ((s + 1f) * t - s) + b;
																																								} else {
																																										if (ease == Ease.OutBack) {
																																												t = t / d - 1f;
																																												// Rises past 1 before settling: 0.5 gives 0.25 ×
																																												// (−1.35079 + 1.70158) + 1 ≈ 1.088.
																																												result = c * (t * t * ((s + 1f) * t + s) + 1f) + b;
																																										} else {
																																												if (ease == Ease.InOutBack) {
																																														// Uses a larger factor, 1.70158 × 1.525 ≈ 2.595,
																																														// with each half scaled by 1/2.
																																														shift = s * 1.525f;
																																														t /= d / 2f;
																																														if (t < 1f) {
																																																return c / 2f * (t * t * ((shift + 1f) * t - shift)) + b;
																																														}
																																														t -= 2f;
																																														result = c / 2f * (t * t * ((shift + 1f) * t + shift) + 2f) + b;
																																												} else {
																																														if (ease == Ease.InElastic) {
																																																if (t == 0f) {
																																																		return b;
																																																}
																																																if (t == 1f) {
																																																		return b + c;
																																																}
																																																// amplitude starts at 0, so this branch sets it to 1
																																																// and shift to p / 4 = 0.075. Example: 0.5 gives
																																																// −(2^-5 × sin(−0.575 × 2π / 0.3)) ≈ −0.0156, a
																																																// small swing below 0.
																																																if (amplitude == 0 || amplitude < Mathf.Abs (c)) {
																																																		amplitude = (int)c;
																																																		shift = p / 4f;
																																																} else {
																																																		shift = p / (2f * Mathf.PI) * Mathf.Asin (c / amplitude);
																																																}
																																																t -= 1f;
																																																result = amplitude * Mathf.Pow (2f, 10f * t) * Mathf.Sin ((t * d - shift) * (2f * Mathf.PI) / p) * -1f + b;
																																														} else {
																																																if (ease == Ease.OutElastic) {
																																																		if (t == 0f) {
																																																				return b;
																																																		}
																																																		if (t == 1f) {
																																																				return b + c;
																																																		}
																																																		// Same period 0.3 and shift 0.075 as above. Example:
																																																		// 0.5 gives 2^-5 × sin(0.425 × 2π / 0.3) + 1 ≈
																																																		// 1.0156, just past 1.
																																																		p = d * 0.3f;
																																																		amplitude = (int)c;
																																																		shift = p / 4f;
																																																		result = amplitude * Mathf.Pow (2f, -10f * t) * Mathf.Sin ((t * d - shift) * (2f * Mathf.PI) / p) + c + b;
																																																} else {
																																																		if (ease == Ease.InOutElastic) {
																																																				// t is rescaled to [0, 2], the exact ends are
																																																				// returned, and a longer period of 0.45 is used. The
																																																				// first half is a negated, halved exponential swing
																																																				// and the second a halved swing offset by 1.
																																																				t /= d / 2f;
																																																				if (t == 0f) {
																																																						return b;
																																																				}
																																																				if (t == 2f) {
																																																						return b + c;
																																																				}
																																																				p = d * 0.3f * 1.5f;
																																																				amplitude = (int)c;
																																																				shift = p / 4f;
																																																				t -= 1f;
																																																				if (t < 0f) {
																																																						return -0.5f * (amplitude * Mathf.Pow (2f, 10f * t) * Mathf.Sin ((t * d - shift) * (2f * Mathf.PI) / p)) + b;
																																																				}
																																																				result = amplitude * Mathf.Pow (2f, -10f * t) * Mathf.Sin ((t * d - shift) * (2f * Mathf.PI) / p) * 0.5f + c + b;
																																																		}
																																																}
																																														}
																																												}
																																										}
																																								}
																																						}
																																				}
																																		}
																																}
																														}
																												}
																										}
																								}
																						}
																				}
																		}
																}
														}
												}
										}
								}
						}
				}
				return result;
		}

		public void Main ()
		{
		}
}
