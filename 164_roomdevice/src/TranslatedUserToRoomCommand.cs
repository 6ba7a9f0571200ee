/*
 * Translates a user-facing button label and a press type into a room command made of three values:
 * a numeric command id, a command keyword string and an event id. All of the work happens in the
 * constructor, which walks a long chain of exact string comparisons. The first label that matches
 * assigns the three public fields, and callers read them from the instance afterwards. For labels
 * whose action can be held (volume, page, channel, navigation, rewind and forward), the press type
 * picks a pulse, start or stop variant with consecutive event ids; every other label ignores the
 * press type. A null or unrecognised label yields -1, an empty string and -1.
 */
namespace roomdevice
{
	/// <summary>
	/// Holds the result of one translation in three public fields and has no methods. The object is
	/// fully populated once the constructor returns, and callers are free to overwrite the fields
	/// later because none of them is read-only.
	/// </summary>
	public class TranslatedUserToRoomCommand
	{
		/// <summary>
		/// The label is compared with the string != and == operators, which are ordinal and
		/// case-sensitive, and it is not trimmed. So "volume up" or "Volume up " fall through to
		/// the unknown-label sentinel. The type argument is read only inside the branches for
		/// holdable actions and has no effect on any other label.
		/// </summary>
		public TranslatedUserToRoomCommand(CommandButtonId type, string userCommand)
		{
			// A null label is caught here and sent to the -1 / "" / -1 sentinel near the end of
			// the constructor. Without this test, nothing would throw, but null would pass every
			// != test and end in the matching sentinel branch for unknown labels.
			if (userCommand != null)
			{
				// Each level of the chain passes control inward when its label does not match, so
				// the assignments for a label sit in the else branch that pairs with its test, far
				// below. To find them, count the closing braces outward. A new label has to be
				// added as another level before the "Custom 3" test; anywhere deeper it lands in
				// the unknown-label else branch.
				if (userCommand != "PIP")
				{
					if (userCommand != "Menu")
					{
						if (userCommand != "Mute toggle")
						{
							if (userCommand != "Mute on")
							{
								if (userCommand != "Mute off")
								{
									if (userCommand != "Volume up")
									{
										if (userCommand != "Volume down")
										{
											if (userCommand != "Page up")
											{
												if (userCommand != "Page down")
												{
													if (userCommand != "Channel up")
													{
														if (userCommand != "Channel down")
														{
															if (userCommand != "Guide")
															{
																if (userCommand != "Select")
																{
																	if (userCommand != "Navigate up")
																	{
																		if (userCommand != "Navigate down")
																		{
																			if (userCommand != "Navigate right")
																			{
																				if (userCommand != "Navigate left")
																				{
																					if (userCommand != "Recall")
																					{
																						if (userCommand != "Info")
																						{
																							// Cancel is the only command that accepts two
																							// spellings. Both of them produce commandId 121,
																							// "CANCEL" and eventId 2040. Because this test is an
																							// else-if, a label that is neither spelling
																							// continues to the "Back" check below.
																							if (userCommand == "Cancel" || userCommand == "Cancel (Back on SR260 post 10/19)")
																							{
																								// Event id 2040 falls between Info (2039) and Back
																								// (2041), so event ids follow the order in which
																								// these labels are tested.
																								this.commandId = 121;
																								this.commandString = "CANCEL";
																								this.eventId = 2040;
																							}
																							else if (userCommand != "Back")
																							{
																								// The DVR label produces the keyword "PVR" (see its
																								// branch), not "DVR". Code that matches on
																								// commandString has to look for "PVR".
																								if (userCommand != "DVR")
																								{
																									if (userCommand != "Skip back")
																									{
																										if (userCommand != "Skip forward")
																										{
																											if (userCommand != "Rewind")
																											{
																												if (userCommand != "Forward")
																												{
																													if (userCommand != "Pause")
																													{
																														if (userCommand != "Stop")
																														{
																															if (userCommand != "Record")
																															{
																																if (userCommand != "Play")
																																{
																																	// "Open Close" and "Eject" both produce commandId
																																	// 117 but carry different keywords and event ids
																																	// (2055 and 2056). A consumer that must tell them
																																	// apart has to use commandString or eventId.
																																	if (userCommand != "Open Close")
																																	{
																																		if (userCommand != "Eject")
																																		{
																																			// For the digit labels "1" to "9", commandId is 10
																																			// plus the digit and eventId is 2056 plus the digit.
																																			// For example, "7" gives 17, "NUMBER_7" and 2063.
																																			// "0" is the exception: it gets commandId 10 and
																																			// eventId 2066, which places it after "9" in event
																																			// order.
																																			if (userCommand != "1")
																																			{
																																				if (userCommand != "2")
																																				{
																																					if (userCommand != "3")
																																					{
																																						if (userCommand != "4")
																																						{
																																							if (userCommand != "5")
																																							{
																																								if (userCommand != "6")
																																								{
																																									if (userCommand != "7")
																																									{
																																										if (userCommand != "8")
																																										{
																																											if (userCommand != "9")
																																											{
																																												if (userCommand != "0")
																																												{
																																													// "-", "*" and "#" map to commandIds 22, 23 and 24
																																													// with the keywords DASH, STAR and POUND and the
																																													// event ids 2067 to 2069.
																																													if (userCommand != "-")
																																													{
																																														if (userCommand != "*")
																																														{
																																															if (userCommand != "#")
																																															{
																																																// "QUASARIO" keeps its label as the keyword, with
																																																// commandId 26 and eventId 2071.
																																																if (userCommand != "QUASARIO")
																																																{
																																																	// The four colour buttons map in order Red, Green,
																																																	// Yellow, Blue to PROGRAM_A through PROGRAM_D, with
																																																	// event ids 2072 to 2075. All of them share
																																																	// commandId 0.
																																																	if (userCommand != "Red Button")
																																																	{
																																																		if (userCommand != "Green Button")
																																																		{
																																																			if (userCommand != "Yellow Button")
																																																			{
																																																				if (userCommand != "Blue Button")
																																																				{
																																																					// The Listen and Watch labels give PROGRAM_LISTEN
																																																					// (2082) and PROGRAM_WATCH (2083). These event ids
																																																					// sit after Power's 2081 rather than next to the
																																																					// colour buttons, so event ids are not in chain
																																																					// order from here on.
																																																					if (userCommand != "Listen Button")
																																																					{
																																																						if (userCommand != "Watch Button")
																																																						{
																																																							// From this label through "Custom 3", every match
																																																							// sets commandId to 0. For this group, only
																																																							// commandString and eventId identify the action.
																																																							if (userCommand != "TV Off")
																																																							{
																																																								if (userCommand != "Order")
																																																								{
																																																									if (userCommand != "Closed Captioned")
																																																									{
																																																										if (userCommand != "Exit")
																																																										{
																																																											if (userCommand != "Function")
																																																											{
																																																												if (userCommand != "Power")
																																																												{
																																																													if (userCommand != "Custom 1")
																																																													{
																																																														if (userCommand != "Custom 2")
																																																														{
																																																															// "Custom 3" is the last label recognised; its else
																																																															// branch is the catch-all for every unrecognised
																																																															// non-null label.
																																																															if (userCommand == "Custom 3")
																																																															{
																																																																// Custom 1 to 3 use event ids 2084 to 2086, after
																																																																// the Listen and Watch ids.
																																																																this.commandId = 0;
																																																																this.commandString = "CUSTOM_3";
																																																																this.eventId = 2086;
																																																															}
																																																															else
																																																															{
																																																																// This is the same sentinel triple that a null label
																																																																// gets. Callers cannot tell an unknown label from a
																																																																// missing one by looking at the fields.
																																																																this.commandId = -1;
																																																																this.commandString = "";
																																																																this.eventId = -1;
																																																															}
																																																														}
																																																														else
																																																														{
																																																															// Custom 2 gets 2085, one more than Custom 1's 2084.
																																																															this.commandId = 0;
																																																															this.commandString = "CUSTOM_2";
																																																															this.eventId = 2085;
																																																														}
																																																													}
																																																													else
																																																													{
																																																														this.commandId = 0;
																																																														this.commandString = "CUSTOM_1";
																																																														this.eventId = 2084;
																																																													}
																																																												}
																																																												else
																																																												{
																																																													// Power uses event id 2081, which is lower than the
																																																													// ids of Listen and Watch even though it is tested
																																																													// after them.
																																																													this.commandId = 0;
																																																													this.commandString = "POWER";
																																																													this.eventId = 2081;
																																																												}
																																																											}
																																																											else
																																																											{
																																																												// Function uses keyword "FUNCTION" and eventId 2080,
																																																												// the next event id after Exit's 2079.
																																																												this.commandId = 0;
																																																												this.commandString = "FUNCTION";
																																																												this.eventId = 2080;
																																																											}
																																																										}
																																																										else
																																																										{
																																																											// Exit, Closed Captioned, Order and TV Off run from
																																																											// 2079 down to 2076 as the chain is unwound, which
																																																											// is the reverse of the order of the matching
																																																											// branches in the source.
																																																											this.commandId = 0;
																																																											this.commandString = "EXIT";
																																																											this.eventId = 2079;
																																																										}
																																																									}
																																																									else
																																																									{
																																																										this.commandId = 0;
																																																										this.commandString = "CLOSED_CAPTIONED";
																																																										this.eventId = 2078;
																																																									}
																																																								}
																																																								else
																																																								{
																																																									this.commandId = 0;
																																																									this.commandString = "ORDER";
																																																									this.eventId = 2077;
																																																								}
																																																							}
																																																							else
																																																							{
																																																								// The "TV Off" label becomes the keyword "TV_OFF";
																																																								// spaces in labels are replaced by underscores, or
																																																								// dropped, case by case rather than by any rule.
																																																								this.commandId = 0;
																																																								this.commandString = "TV_OFF";
																																																								this.eventId = 2076;
																																																							}
																																																						}
																																																						else
																																																						{
																																																							this.commandId = 0;
																																																							this.commandString = "PROGRAM_WATCH";
																																																							this.eventId = 2083;
																																																						}
																																																					}
																																																					else
																																																					{
																																																						this.commandId = 0;
																																																						this.commandString = "PROGRAM_LISTEN";
																																																						this.eventId = 2082;
																																																					}
																																																				}
																																																				else
																																																				{
																																																					this.commandId = 0;
																																																					this.commandString = "PROGRAM_D";
																																																					this.eventId = 2075;
																																																				}
																																																			}
																																																			else
																																																			{
																																																				this.commandId = 0;
																																																				this.commandString = "PROGRAM_C";
																																																				this.eventId = 2074;
																																																			}
																																																		}
																																																		else
																																																		{
																																																			this.commandId = 0;
																																																			this.commandString = "PROGRAM_B";
																																																			this.eventId = 2073;
																																																		}
																																																	}
																																																	else
																																																	{
																																																		this.commandId = 0;
																																																		this.commandString = "PROGRAM_A";
																																																		this.eventId = 2072;
																																																	}
																																																}
																																																else
																																																{
																																																	// The commandIds jump from 24 ("#") to 26 here. Code
																																																	// that derives ids arithmetically should not assume
																																																	// that the values are contiguous.
																																																	this.commandId = 26;
																																																	this.commandString = "QUASARIO";
																																																	this.eventId = 2071;
																																																}
																																															}
																																															else
																																															{
																																																this.commandId = 24;
																																																this.commandString = "POUND";
																																																this.eventId = 2069;
																																															}
																																														}
																																														else
																																														{
																																															this.commandId = 23;
																																															this.commandString = "STAR";
																																															this.eventId = 2068;
																																														}
																																													}
																																													else
																																													{
																																														this.commandId = 22;
																																														this.commandString = "DASH";
																																														this.eventId = 2067;
																																													}
																																												}
																																												else
																																												{
																																													this.commandId = 10;
																																													this.commandString = "NUMBER_0";
																																													this.eventId = 2066;
																																												}
																																											}
																																											else
																																											{
																																												// "9" gives 10 + 9 = 19 and 2056 + 9 = 2065,
																																												// consistent with the digit formula.
																																												this.commandId = 19;
																																												this.commandString = "NUMBER_9";
																																												this.eventId = 2065;
																																											}
																																										}
																																										else
																																										{
																																											this.commandId = 18;
																																											this.commandString = "NUMBER_8";
																																											this.eventId = 2064;
																																										}
																																									}
																																									else
																																									{
																																										this.commandId = 17;
																																										this.commandString = "NUMBER_7";
																																										this.eventId = 2063;
																																									}
																																								}
																																								else
																																								{
																																									this.commandId = 16;
																																									this.commandString = "NUMBER_6";
																																									this.eventId = 2062;
																																								}
																																							}
																																							else
																																							{
																																								this.commandId = 15;
																																								this.commandString = "NUMBER_5";
																																								this.eventId = 2061;
																																							}
																																						}
																																						else
																																						{
																																							this.commandId = 14;
																																							this.commandString = "NUMBER_4";
																																							this.eventId = 2060;
																																						}
																																					}
																																					else
																																					{
																																						this.commandId = 13;
																																						this.commandString = "NUMBER_3";
																																						this.eventId = 2059;
																																					}
																																				}
																																				else
																																				{
																																					this.commandId = 12;
																																					this.commandString = "NUMBER_2";
																																					this.eventId = 2058;
																																				}
																																			}
																																			else
																																			{
																																				this.commandId = 11;
																																				this.commandString = "NUMBER_1";
																																				this.eventId = 2057;
																																			}
																																		}
																																		else
																																		{
																																			// Eject shares commandId 117 with "Open Close"; only
																																			// the keyword and eventId 2056 set it apart.
																																			this.commandId = 117;
																																			this.commandString = "EJECT";
																																			this.eventId = 2056;
																																		}
																																	}
																																	else
																																	{
																																		this.commandId = 117;
																																		this.commandString = "OPEN_CLOSE";
																																		this.eventId = 2055;
																																	}
																																}
																																else
																																{
																																	// Play gets commandId 1 and eventId 2054. The
																																	// transport commands Play, Stop, Pause, Record, skip
																																	// and scan use small commandIds (1 to 8), not the
																																	// 100+ range used by menu and navigation keys.
																																	this.commandId = 1;
																																	this.commandString = "PLAY";
																																	this.eventId = 2054;
																																}
																															}
																															else
																															{
																																// Record uses commandId 8, the highest id among the
																																// transport commands.
																																this.commandId = 8;
																																this.commandString = "RECORD";
																																this.eventId = 2053;
																															}
																														}
																														else
																														{
																															this.commandId = 2;
																															this.commandString = "STOP";
																															this.eventId = 2052;
																														}
																													}
																													else
																													{
																														this.commandId = 3;
																														this.commandString = "PAUSE";
																														this.eventId = 2051;
																													}
																												}
																												else
																												{
																													// commandId is set before the press type is
																													// examined, so it is assigned for every value of
																													// type. The three event ids for Forward are
																													// consecutive: Pulse 2048, Start 2049, Stop 2050.
																													this.commandId = 6;
																													CommandButtonId c = type;
																													// If type is none of Pulse, Start or Stop, no branch
																													// runs. commandString and eventId then keep their
																													// default field values, null and 0, while commandId
																													// is already 6. The same pattern applies to every
																													// holdable command below.
																													if (c == CommandButtonId.Pulse)
																													{
																														this.commandString = "SCAN_FWD";
																														this.eventId = 2048;
																													}
																													else if (c == CommandButtonId.Start)
																													{
																														this.commandString = "START_SCAN_FWD";
																														this.eventId = 2049;
																													}
																													else if (c == CommandButtonId.Stop)
																													{
																														this.commandString = "STOP_SCAN_FWD";
																														this.eventId = 2050;
																													}
																												}
																											}
																											else
																											{
																												// Rewind is tested after Forward in the chain but
																												// owns the lower event ids 2045 to 2047 and
																												// commandId 7, one more than Forward's 6.
																												this.commandId = 7;
																												CommandButtonId c = type;
																												// A pulse gives the plain keyword "SCAN_REV". Start
																												// and Stop add the prefixes START_ and STOP_ to it,
																												// for example "START_SCAN_REV" with eventId 2046.
																												if (c == CommandButtonId.Pulse)
																												{
																													this.commandString = "SCAN_REV";
																													this.eventId = 2045;
																												}
																												else if (c == CommandButtonId.Start)
																												{
																													this.commandString = "START_SCAN_REV";
																													this.eventId = 2046;
																												}
																												else if (c == CommandButtonId.Stop)
																												{
																													this.commandString = "STOP_SCAN_REV";
																													this.eventId = 2047;
																												}
																											}
																										}
																										else
																										{
																											// Skip forward gets commandId 4 and Skip back gets
																											// 5, the reverse of their event order (2044 and
																											// 2043).
																											this.commandId = 4;
																											this.commandString = "SKIP_FWD";
																											this.eventId = 2044;
																										}
																									}
																									else
																									{
																										this.commandId = 5;
																										this.commandString = "SKIP_REV";
																										this.eventId = 2043;
																									}
																								}
																								else
																								{
																									// The DVR label uses commandId 123 and eventId 2042.
																									this.commandId = 123;
																									this.commandString = "PVR";
																									this.eventId = 2042;
																								}
																							}
																							else
																							{
																								// Back uses commandId 154, unrelated to Cancel's 121
																								// even though both are tested in the same region.
																								this.commandId = 154;
																								this.commandString = "BACK";
																								this.eventId = 2041;
																							}
																						}
																						else
																						{
																							// Info gets commandId 120, and Recall gets 122 just
																							// below it, while Cancel's 121 sits between them
																							// numerically.
																							this.commandId = 120;
																							this.commandString = "INFO";
																							this.eventId = 2039;
																						}
																					}
																					else
																					{
																						this.commandId = 122;
																						this.commandString = "RECALL";
																						this.eventId = 2038;
																					}
																				}
																				else
																				{
																					// Navigate left uses commandId 115 and event ids
																					// 2035 to 2037. Navigate right uses 116 and 2032 to
																					// 2034, so the left/right commandIds and the event
																					// ids run in opposite directions.
																					this.commandId = 115;
																					CommandButtonId c = type;
																					if (c == CommandButtonId.Pulse)
																					{
																						// A navigation pulse produces a bare direction
																						// keyword such as "LEFT", without the PULSE_ prefix
																						// that the channel and volume pulses carry.
																						this.commandString = "LEFT";
																						this.eventId = 2035;
																					}
																					else if (c == CommandButtonId.Start)
																					{
																						this.commandString = "START_LEFT";
																						this.eventId = 2036;
																					}
																					else if (c == CommandButtonId.Stop)
																					{
																						this.commandString = "STOP_LEFT";
																						this.eventId = 2037;
																					}
																				}
																			}
																			else
																			{
																				// For Navigate right with a Start press, the result
																				// is commandId 116, "START_RIGHT" and eventId 2033,
																				// the middle id of its triple.
																				this.commandId = 116;
																				CommandButtonId c = type;
																				if (c == CommandButtonId.Pulse)
																				{
																					this.commandString = "RIGHT";
																					this.eventId = 2032;
																				}
																				else if (c == CommandButtonId.Start)
																				{
																					this.commandString = "START_RIGHT";
																					this.eventId = 2033;
																				}
																				else if (c == CommandButtonId.Stop)
																				{
																					this.commandString = "STOP_RIGHT";
																					this.eventId = 2034;
																				}
																			}
																		}
																		else
																		{
																			// Navigate down uses commandId 114 and the triple
																			// 2029 to 2031.
																			this.commandId = 114;
																			CommandButtonId c = type;
																			if (c == CommandButtonId.Pulse)
																			{
																				this.commandString = "DOWN";
																				this.eventId = 2029;
																			}
																			else if (c == CommandButtonId.Start)
																			{
																				this.commandString = "START_DOWN";
																				this.eventId = 2030;
																			}
																			else if (c == CommandButtonId.Stop)
																			{
																				this.commandString = "STOP_DOWN";
																				this.eventId = 2031;
																			}
																		}
																	}
																	else
																	{
																		// Navigate up uses commandId 113 and the triple 2026
																		// to 2028. Each navigation direction reserves three
																		// consecutive event ids, ordered Pulse, Start, Stop.
																		this.commandId = 113;
																		CommandButtonId c = type;
																		if (c == CommandButtonId.Pulse)
																		{
																			this.commandString = "UP";
																			this.eventId = 2026;
																		}
																		else if (c == CommandButtonId.Start)
																		{
																			this.commandString = "START_UP";
																			this.eventId = 2027;
																		}
																		else if (c == CommandButtonId.Stop)
																		{
																			this.commandString = "STOP_UP";
																			this.eventId = 2028;
																		}
																	}
																}
																else
																{
																	// The "Select" label maps to the keyword "ENTER"
																	// with commandId 111 and eventId 2025.
																	this.commandId = 111;
																	this.commandString = "ENTER";
																	this.eventId = 2025;
																}
															}
															else
															{
																// Guide gets commandId 124 and eventId 2024, the id
																// just below Select's 2025.
																this.commandId = 124;
																this.commandString = "GUIDE";
																this.eventId = 2024;
															}
														}
														else
														{
															// Channel down uses commandId 105 and the triple
															// 2021 to 2023. Its pulse keyword is
															// "PULSE_CH_DOWN", whereas the page and navigation
															// pulses have no PULSE_ prefix.
															this.commandId = 105;
															CommandButtonId c = type;
															if (c == CommandButtonId.Pulse)
															{
																this.commandString = "PULSE_CH_DOWN";
																this.eventId = 2021;
															}
															else if (c == CommandButtonId.Start)
															{
																this.commandString = "START_CH_DOWN";
																this.eventId = 2022;
															}
															else if (c == CommandButtonId.Stop)
															{
																this.commandString = "STOP_CH_DOWN";
																this.eventId = 2023;
															}
														}
													}
													else
													{
														// For Channel up, a pulse gives 2018, a start 2019
														// and a stop 2020, each with commandId 104.
														this.commandId = 104;
														CommandButtonId c = type;
														if (c == CommandButtonId.Pulse)
														{
															this.commandString = "PULSE_CH_UP";
															this.eventId = 2018;
														}
														else if (c == CommandButtonId.Start)
														{
															this.commandString = "START_CH_UP";
															this.eventId = 2019;
														}
														else if (c == CommandButtonId.Stop)
														{
															this.commandString = "STOP_CH_UP";
															this.eventId = 2020;
														}
													}
												}
												else
												{
													// Page down uses commandId 119 and the triple 2015
													// to 2017. Its pulse keyword "PAGE_DOWN" carries no
													// PULSE_ prefix.
													this.commandId = 119;
													CommandButtonId c = type;
													if (c == CommandButtonId.Pulse)
													{
														this.commandString = "PAGE_DOWN";
														this.eventId = 2015;
													}
													else if (c == CommandButtonId.Start)
													{
														this.commandString = "START_PAGE_DOWN";
														this.eventId = 2016;
													}
													else if (c == CommandButtonId.Stop)
													{
														this.commandString = "STOP_PAGE_DOWN";
														this.eventId = 2017;
													}
												}
											}
											else
											{
												// Page up uses commandId 118 and the triple 2012 to
												// 2014.
												this.commandId = 118;
												CommandButtonId c = type;
												if (c == CommandButtonId.Pulse)
												{
													this.commandString = "PAGE_UP";
													this.eventId = 2012;
												}
												else if (c == CommandButtonId.Start)
												{
													this.commandString = "START_PAGE_UP";
													this.eventId = 2013;
												}
												else if (c == CommandButtonId.Stop)
												{
													this.commandString = "STOP_PAGE_UP";
													this.eventId = 2014;
												}
											}
										}
										else
										{
											// Volume down uses commandId 107 and the triple 2009
											// to 2011, with keywords PULSE_VOL_DOWN,
											// START_VOL_DOWN and STOP_VOL_DOWN.
											this.commandId = 107;
											CommandButtonId c = type;
											if (c == CommandButtonId.Pulse)
											{
												this.commandString = "PULSE_VOL_DOWN";
												this.eventId = 2009;
											}
											else if (c == CommandButtonId.Start)
											{
												this.commandString = "START_VOL_DOWN";
												this.eventId = 2010;
											}
											else if (c == CommandButtonId.Stop)
											{
												this.commandString = "STOP_VOL_DOWN";
												this.eventId = 2011;
											}
										}
									}
									else
									{
										// As a worked example, "Volume up" with a Start press
										// gives commandId 106, "START_VOL_UP" and eventId 2007. A
										// Pulse press would give 2006 and a Stop press 2008, so
										// the event id is the base id plus 0, 1 or 2.
										this.commandId = 106;
										CommandButtonId c = type;
										if (c == CommandButtonId.Pulse)
										{
											this.commandString = "PULSE_VOL_UP";
											this.eventId = 2006;
										}
										else if (c == CommandButtonId.Start)
										{
											this.commandString = "START_VOL_UP";
											this.eventId = 2007;
										}
										else if (c == CommandButtonId.Stop)
										{
											this.commandString = "STOP_VOL_UP";
											this.eventId = 2008;
										}
									}
								}
								else
								{
									// The three mute labels use commandIds 139 (toggle), 137 (on)
									// and 138 (off), which do not follow chain order, while their
									// event ids 2003 to 2005 do.
									this.commandId = 138;
									this.commandString = "MUTE_OFF";
									this.eventId = 2005;
								}
							}
							else
							{
								this.commandId = 137;
								this.commandString = "MUTE_ON";
								this.eventId = 2004;
							}
						}
						else
						{
							this.commandId = 139;
							this.commandString = "MUTE_TOGGLE";
							this.eventId = 2003;
						}
					}
					else
					{
						// Menu gets commandId 108 and eventId 2002, the second event id in the
						// numbering.
						this.commandId = 108;
						this.commandString = "MENU";
						this.eventId = 2002;
					}
				}
				else
				{
					// PIP is the first label tested and owns the lowest event id, 2001, with
					// commandId 153.
					this.commandId = 153;
					this.commandString = "PIP";
					this.eventId = 2001;
				}
			}
			else
			{
				// A null label yields the same sentinel triple as an unrecognised one: -1 for both
				// ids and an empty keyword.
				this.commandId = -1;
				this.commandString = "";
				this.eventId = -1;
			}
		}

		/// <summary>
		/// This is the numeric command code. -1 means the label was not recognised or was null, and
		/// 0 is shared by all the program, power and custom labels, so it does not identify an
		/// action on its own.
		/// </summary>
		public int commandId;

		/// <summary>
		/// This is the command keyword. It is empty for a null or unknown label. It stays null when
		/// a holdable label is given a type other than Pulse, Start or Stop.
		/// </summary>
		public string commandString;

		/// <summary>
		/// This is the event id, from 2001 upward for recognised labels and -1 for null or unknown
		/// ones. It is the only field that differs for every recognised label and press-type
		/// variant, apart from the two Cancel spellings, which share one triple.
		/// </summary>
		public int eventId;
	}
}
