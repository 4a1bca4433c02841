using System;
using UnityEngine;

[Serializable]
public class Interpolation
{
		public float time;

		/// <summary>
		/// theTime is expected to be between 0 and 1. Callers clamp it before calling.
		/// </summary>
		public static float Lerp (float theTime, Ease ease)
		{
				float s = 1.70158f;
				float t = theTime;
				int b = 0;
				float c = 1f;
				float d = 1f;
				float p = 0.3f;
				float num = 0f;
				int num2 = 0;
				float num3 = t / d;
				float num4 = t;
				Ease ease2 = ease;
				// Example: t=0.5 gives 0.25.
				if (ease2 == Ease.InQuad) {
						num4 = c * num3 * num3 + (float)b;
				} else {
						// Example: t=0.5 gives 0.75.
						if (ease2 == Ease.OutQuad) {
								num4 = c * -1f * num3 * (t - 2f) + (float)b;
						} else {
								if (ease2 == Ease.InOutQuad) {
										num3 = t / (d / 2f);
										if ((double)num3 < 1.0) {
												return c / 2f * (num3 * num3) + (float)b;
										}
										float num5 = c * -1f / 2f;
										float num6 = num3 - 1f;
										num3 = num6;
										num4 = num5 * (num6 * (num3 - 2f) - 1f) + (float)b;
								} else {
										// Quarter cosine. Example: t=0.5 gives about 0.293.
										if (ease2 == Ease.InSin) {
												num4 = c * -1f * Mathf.Cos (t / d * 1.57079637f) + c + (float)b;
										} else {
												if (ease2 == Ease.OutSin) {
														num4 = c * Mathf.Sin (t / d * 1.57079637f) + (float)b;
												} else {
														// Half cosine, symmetric around the middle. Example:
														// t=0.5 gives 0.5.
														if (ease2 == Ease.InOutSin) {
																num4 = c * -1f / 2f * (Mathf.Cos (3.14159274f * t / d) - 1f) + (float)b;
														} else {
																if (ease2 == Ease.InBounce) {
																		// Mirror of OutBounce: the value at t equals 1 minus
																		// OutBounce at 1-t.
																		num4 = c - Interpolation.Lerp (1f - t, Ease.OutBounce) + (float)b;
																} else {
																		// Four parabola segments, each ending higher than
																		// the one before. At t=1 the last segment gives
																		// 7.5625*0.04545456² + 0.984375 = 1.0.
																		if (ease2 == Ease.OutBounce) {
																				t /= d;
																				if ((double)t < 0.363636374473572) {
																						num4 = c * (7.5625f * t * t) + (float)b;
																				} else {
																						if ((double)t < 0.727272748947144) {
																								t -= 0.545454561710358f;
																								num4 = c * (7.5625f * t * t + 0.75f) + (float)b;
																						} else {
																								if ((double)t < 0.90909093618393) {
																										t -= 0.8181818f;
																										num4 = c * (7.5625f * t * t + 0.9375f) + (float)b;
																								} else {
																										t -= 0.95454544f;
																										num4 = c * (7.5625f * t * t + 0.984375f) + (float)b;
																								}
																						}
																				}
																		} else {
																				// The first half is InBounce run at double speed and
																				// scaled by half. The second half is OutBounce, also
																				// scaled by half and raised by 0.5.
																				if (ease2 == Ease.InOutBounce) {
																						if ((double)t < (double)(d / 2f)) {
																								num4 = Interpolation.Lerp (t * 2f, Ease.InBounce) * 0.5f + (float)b;
																						} else {
																								num4 = Interpolation.Lerp (t * 2f - d, Ease.OutBounce) * 0.5f + c * 0.5f + (float)b;
																						}
																				} else {
																						// Example: t=0.5 gives 1 - sqrt(0.75), about 0.134.
																						if (ease2 == Ease.InCirc) {
																								t /= d;
																								num4 = c * -1f * (Mathf.Sqrt (1f - t * t) - 1f) + (float)b;
																						} else {
																								// Example: t=0.5 becomes -0.5, which gives
																								// sqrt(0.75), about 0.866.
																								if (ease2 == Ease.OutCirc) {
																										t = t / d - 1f;
																										num4 = c * Mathf.Sqrt (1f - t * t) + (float)b;
																								} else {
																										if (ease2 == Ease.InOutCirc) {
																												t /= d / 2f;
																												if ((double)t < 1.0) {
																														num4 = c * -1f / 2f * (Mathf.Sqrt (1f - t * t) - 1f) + (float)b;
																												} else {
																														t -= 2f;
																														num4 = c / 2f * (Mathf.Sqrt (1f - t * t) + 1f) + (float)b;
																												}
																										} else {
																												if (ease2 == Ease.InExpo) {
																														// At t=0 the formula would give 2^-10 instead of 0,
																														// so zero is returned exactly.
																														if ((double)t != 0.0) {
																																num4 = c * Mathf.Pow (2f, (float)10 * (t / d - 1f)) + (float)b;
																														} else {
																																num4 = (float)b;
																														}
																												} else {
																														if (ease2 == Ease.OutExpo) {
																																// At t=1 the formula would give 1 - 2^-10, so
																																// exactly 1 is returned.
																																if ((double)t != (double)d) {
																																		num4 = c * (Mathf.Pow (2f, (float)-10 * t / d) * -1f + 1f) + (float)b;
																																} else {
																																		num4 = (float)b + c;
																																}
																														} else {
																																if (ease2 == Ease.InOutExpo) {
																																		if ((double)t == 0.0) {
																																				return (float)b;
																																		}
																																		if ((double)t == (double)d) {
																																				return (float)b + c;
																																		}
																																		t /= d / 2f;
																																		if ((double)t < 1.0) {
																																				num4 = c / 2f * Mathf.Pow (2f, (float)10 * (t - 1f)) + (float)b;
																																		} else {
																																				t -= 1f;
																																				num4 = c / 2f * (Mathf.Pow (2f, (float)-10 * t) * -1f + 2f) + (float)b;
																																		}
																																} else {
																																		// Example: t=0.5 gives 0.125.
																																		if (ease2 == Ease.InCubic) {
																																				t /= d;
																																				num4 = c * t * t * t + (float)b;
																																		} else {
																																				if (ease2 == Ease.OutCubic) {
																																						t = t / d - 1f;
																																						num4 = c * (t * t * t + 1f) + (float)b;
																																				} else {
																																						// Time is doubled so each half uses its own cubic.
																																						// Example: t=0.5 becomes 1, goes to the second
																																						// branch, and gives 0.5*(-1+2) = 0.5.
																																						if (ease2 == Ease.InOutCubic) {
																																								t /= d / 2f;
																																								if ((double)t < 1.0) {
																																										num4 = c / 2f * t * t * t + (float)b;
																																								} else {
																																										t -= 2f;
																																										num4 = c / 2f * (t * t * t + 2f) + (float)b;
																																								}
																																						} else {
																																								// Dips below zero before rising. Example: t=0.5
																																								// gives 0.25*(2.70158*0.5 - 1.70158), about -0.088.
																																								if (ease2 == Ease.InBack) {
																																										t /= d;
																																										num4 = c * t * t * ((s + 1f) * t - s) + (float)b;
																																								} else {
																																										// Overshoots above 1 before settling back to 1 at
																																										// t=1.
																																										if (ease2 == Ease.OutBack) {
																																												t = t / d - 1f;
																																												num4 = c * (t * t * ((s + 1f) * t + s) + 1f) + (float)b;
																																										} else {
																																												if (ease2 == Ease.InOutBack) {
																																														num = s * 1.525f;
																																														t /= d / 2f;
																																														if ((double)t < 1.0) {
																																																return c / 2f * (t * t * (checked(num + 1) * t - (float)num)) + (float)b;
																																														}
																																														t -= 2f;
																																														num4 = c / 2f * (t * t * (checked(num + 1) * t + (float)num) + 2f) + (float)b;
																																												} else {
																																														if (ease2 == Ease.InElastic) {
																																																if ((double)t == 0.0) {
																																																		return (float)b;
																																																}
																																																if ((double)t == 1.0) {
																																																		return (float)b + c;
																																																}
																																																if (num2 == 0 || (float)num2 < Mathf.Abs (c)) {
																																																		num2 = checked((int)c);
																																																		num = p / 4f;
																																																} else {
																																																		num = p / 6.28318548f * Mathf.Asin (c / (float)num2);
																																																}
																																																t -= 1f;
																																																num4 = (float)num2 * Mathf.Pow (2f, (float)10 * t) * Mathf.Sin ((t * d - (float)num) * 6.28318548f / p) * -1f + (float)b;
																																														} else {
																																																if (ease2 == Ease.OutElastic) {
																																																		if ((double)t == 0.0) {
																																																				return (float)b;
																																																		}
																																																		if ((double)t == 1.0) {
																																																				return (float)b + c;
																																																		}
																																																		p = d * 0.3f;
																																																		num2 = checked((int)c);
																																																		num = p / 4f;
																																																		num4 = (float)num2 * Mathf.Pow (2f, (float)-10 * t) * Mathf.Sin ((t * d - (float)num) * 6.28318548f / p) + c + (float)b;
																																																} else {
																																																		if (ease2 == Ease.InOutElastic) {
																																																				t /= d / 2f;
																																																				if ((double)t == 0.0) {
																																																						return (float)b;
																																																				}
																																																				if ((double)t == 2.0) {
																																																						return (float)b + c;
																																																				}
																																																				p = d * 0.3f * 1.5f;
																																																				num2 = checked((int)c);
																																																				num = p / 4f;
																																																				t -= 1f;
																																																				if ((double)t < 0.0) {
																																																						return 0.5f * -1f * ((float)num2 * Mathf.Pow (2f, (float)10 * t) * Mathf.Sin ((t * d - (float)num) * 6.28318548f / p)) + (float)b;
																																																				}
																																																				num4 = (float)num2 * Mathf.Pow (2f, (float)-10 * t) * Mathf.Sin ((t * d - (float)num) * 6.28318548f / p) * 0.5f + c + (float)b;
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
				// Any ease not handled above, including None, returns theTime unchanged, giving
				// linear motion.
				return num4;
		}

		public void Main ()
		{
		}
}
