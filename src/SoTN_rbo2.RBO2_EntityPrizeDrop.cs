/*
 * Runs one update of the entity whose address arrives in A0, working on the CpuContext registers
 * and on PSMemory. S0 holds the entity address and S1 the low 15 bits of the entity's halfword at
 * offset 48, an id that later branches test. A shared opening may call RBO2_AnimateEntity, may
 * force the step halfword at offset 44 to 5, and sets the halfword at offset 22. The step, when
 * below 8, then picks a jump-table entry that is matched to a labelled block. Those blocks probe
 * the ground through a function pointer read from fixed memory, run the fall, countdown and
 * collect helpers, and fill 52-byte records whose index is kept at offset 100.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;


namespace Recompiled {
  public static partial class SoTN_rbo2 {
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO2_EntityPrizeDrop(CpuContext c, IMemory m) {
          // The cast throws InvalidCastException unless the IMemory passed in is a PSMemory; every
          // read and write below goes through mm.
          PSMemory mm = (PSMemory)m;
          // Reserves an 88-byte stack frame and saves S0, S1 and RA in it; Block_13 restores these
          // three and pops the same 88 bytes.
          c.SP = c.SP - 88;
          mm.WriteU32(c.SP + 72, c.S0);
          // The entity address moves from A0 into S0 so it survives the nested calls, which
          // overwrite A0 with their own arguments.
          c.S0 = c.A0;
          mm.WriteU32(c.SP + 80, c.RA);
          mm.WriteU32(c.SP + 76, c.S1);
          // V0 takes the halfword at offset 48, whose low 15 bits become S1, and V1 takes the step
          // at offset 44. Step 0 skips animation.
          c.V0 = mm.ReadU16(c.S0 + 48);
          c.V1 = mm.ReadU16(c.S0 + 44);
          if (c.V1 == 0) {
              c.S1 = c.V0 & 32767;
          } else {
              // For a nonzero step, A0 takes a word from a table at 0x80180000+5112 indexed by
              // id*4. For example, id 3 reads the word at 0x80180000+5124 and passes it to
              // RBO2_AnimateEntity, with A1 set to the entity.
              c.S1 = c.V0 & 32767;
              c.V0 = c.S1 << 2;
              c.At = 0x80180000;
              c.At = c.At + c.V0;
              c.A0 = mm.ReadU32(c.At + 5112);
              c.A1 = c.S0;
              c.RA = 0x801A68F8;
              RBO2_AnimateEntity(c, m);
          }
          // Subtracting 2 and comparing unsigned below 3 accepts steps 2, 3 and 4 only. Step 1
          // wraps to 0xFFFFFFFF and fails, and step 5 gives 3, which also fails.
          c.V0 = mm.ReadU16(c.S0 + 44);
          c.V0 = c.V0 - 2;
          c.V0 = (uint)((c.V0 < 3) ? 1 : 0);
          if (c.V0 != 0) {
              // Within steps 2 to 4, a nonzero byte at offset 72 rewrites the step to 5. When the
              // byte is zero, V0 is loaded with 5 but nothing is stored.
              c.V0 = mm.ReadU8(c.S0 + 72);
              if (c.V0 == 0) {
                  c.V0 = 5;
              } else {
                  c.V0 = 5;
                  mm.WriteU16(c.S0 + 44, (ushort)c.V0);
              }
          }
          // The halfword at offset 22 is zeroed in both branches. The extra test runs only when
          // the byte at offset 109 is 24 or more.
          c.V0 = mm.ReadU8(c.S0 + 109);
          c.V0 = (uint)((c.V0 < 24) ? 1 : 0);
          if (c.V0 != 0) {
              mm.WriteU16(c.S0 + 22, (ushort)0);
          } else {
              mm.WriteU16(c.S0 + 22, (ushort)0);
              // Bit 1 of the global word at 0x80040000-14140 skips the extra test. When the bit is
              // clear, 33119 is written to offset 22 unless the halfword at offset 48 equals
              // exactly 1.
              c.V0 = 0x80040000;
              c.V0 = mm.ReadU32(c.V0 - 14140);
              c.V0 = c.V0 & 2;
              if (c.V0 != 0) {
                  c.V0 = 1;
              } else {
                  c.V0 = 1;
                  c.V1 = mm.ReadU16(c.S0 + 48);
                  if (c.V1 == c.V0) {
                      c.V0 = 33119;
                  } else {
                      c.V0 = 33119;
                      mm.WriteU16(c.S0 + 22, (ushort)c.V0);
                  }
              }
          }
          // A step of 8 or more skips the jump table entirely and falls through to Block_13, so
          // the entity does nothing more this call.
          c.V1 = mm.ReadU16(c.S0 + 44);
          c.V0 = (uint)((c.V1 < 8) ? 1 : 0);
          if (c.V0 == 0) {
              c.V0 = c.V1 << 2;
          } else {
              c.V0 = c.V1 << 2;
              // The jump-table entry is the word at 0x801A0000-20700+step*4. For example, step 2
              // reads the word at 0x801A0000-20692.
              c.At = 0x801A0000;
              c.At = c.At + c.V0;
              c.V0 = mm.ReadU32(c.At - 20700);
              uint switchTarget = c.V0;
              // A binary comparison tree maps each known target address to its block. The
              // comparisons are ordered by address, so every equality test is reached only inside
              // its range.
              if (switchTarget <= 2149215384) {
                  if (switchTarget <= 2149214924) {
                      if (switchTarget == 2149214608) {
                          goto Block_4;
                      }
                      if (switchTarget == 2149214756) {
                          goto Block_5;
                      }
                      if (switchTarget == 2149214924) {
                          goto Block_6;
                      }
                  } else {
                      if (switchTarget == 2149215232) {
                          goto Block_8;
                      }
                      if (switchTarget == 2149215328) {
                          goto Block_9;
                      }
                      if (switchTarget == 2149215384) {
                          goto Block_10;
                      }
                  }
              } else if (switchTarget <= 2149217188) {
                  if (switchTarget == 2149215552) {
                      goto Block_12;
                  }
                  if (switchTarget == 2149217100) {
                      goto Block_19;
                  }
                  if (switchTarget == 2149217188) {
                      goto Block_20;
                  }
              } else if (switchTarget <= 2149217968) {
                  if (switchTarget == 2149217740) {
                      goto Block_24;
                  }
                  if (switchTarget == 2149217968) {
                      goto Block_26;
                  }
              } else {
                  if (switchTarget == 2149218076) {
                      goto Block_29;
                  }
                  if (switchTarget == 2149218188) {
                      goto Block_30;
                  }
              }
              // A target that matches none of the addresses is called through Dispatcher.Call, and
              // the method then returns without restoring the saved registers.
              Dispatcher.Call(c, m, c.V0);
              return;
              Block_4:
              c.A0 = 0x80180000;
              c.A0 = c.A0 + 1076;
              c.RA = 0x801A69A0;
              RBO2_InitializeEntity(c, m);
              c.V0 = 0x80090000;
              c.V0 = mm.ReadU16(c.V0 + 29704);
              mm.WriteU8(c.S0 + 24, (byte)0x0);
              c.V0 = c.V0 - 20;
              mm.WriteU16(c.S0 + 36, (ushort)c.V0);
              // An id of 24 or more is reset to 0, and the halfword at offset 48 is cleared with
              // it. For example, id 30 becomes 0, A0 is 0, and the byte at offset 70 later gets 4.
              c.V0 = (uint)((c.S1 < 24) ? 1 : 0);
              if (c.V0 != 0) {
                  c.V0 = c.S1 - 14;
              } else {
                  c.V0 = c.S1 - 14;
                  mm.WriteU16(c.S0 + 48, (ushort)0);
                  c.S1 = 0;
                  c.V0 = c.S1 - 14;
              }
              // Subtracting 14 and comparing unsigned below 9 accepts ids 14 through 22. For id
              // 10, the subtraction wraps to a large value and the lookup is skipped.
              c.V0 = (uint)((c.V0 < 9) ? 1 : 0);
              if (c.V0 == 0) {
                  c.A0 = c.S1 & 65535;
              } else {
                  c.A0 = c.S1 & 65535;
                  // The lookup reads a halfword from 0x80180000+5012 indexed by twice the global
                  // word at 0x80090000+31740. When the id equals that halfword, offset 48 becomes
                  // 1 and A0 becomes 1.
                  c.V0 = 0x80090000;
                  c.V0 = mm.ReadU32(c.V0 + 31740);
                  c.V0 = c.V0 << 1;
                  c.At = 0x80180000;
                  c.At = c.At + c.V0;
                  c.V0 = mm.ReadU16(c.At + 5012);
                  if (c.S1 != c.V0) {
                      c.S1 = 1;
                  } else {
                      c.S1 = 1;
                      mm.WriteU16(c.S0 + 48, (ushort)c.S1);
                      c.A0 = c.S1 & 65535;
                  }
              }
              // The byte at offset 70 is set to 4 only when A0 is 0 or 2. Any other id returns
              // with that byte untouched.
              if (c.A0 == 0) {
                  c.V0 = 2;
              } else {
                  c.V0 = 2;
                  if (c.A0 != c.V0) {
                      goto Block_13;
                  }
              }
              c.V0 = 4;
              mm.WriteU8(c.S0 + 70, (byte)c.V0);
              goto Block_13;
              Block_5:
              c.A2 = c.SP + 16;
              c.A0 = (uint)(short)mm.ReadU16(c.S0 + 2);
              c.A1 = (uint)(short)mm.ReadU16(c.S0 + 6);
              c.V0 = 0x80040000;
              c.V0 = mm.ReadU32(c.V0 - 14404);
              c.A3 = 0;
              c.RA = 0x801A6A44;
              Dispatcher.Call(c, m, c.V0);
              // If any of the low three bits of the first result word is set, the routine at
              // 0x801A4E98 is called with the entity. Otherwise the step advances and a flag may
              // be set.
              c.V0 = mm.ReadU32(c.SP + 16);
              c.V0 = c.V0 & 7;
              if (c.V0 != 0) {
                  c.A0 = c.S0;
                  c.RA = 0x801A6A60;
                  Dispatcher.Call(c, m, 0x801A4E98);
              } else {
                  // The step+1 store happens whether or not the halfword at offset 148 is zero.
                  // Only the flag update depends on offset 148.
                  c.V0 = mm.ReadU16(c.S0 + 44);
                  c.V1 = (uint)(short)mm.ReadU16(c.S0 + 148);
                  c.V0 = c.V0 + 1;
                  c.A2 = c.V1;
                  if (c.V1 == 0) {
                      mm.WriteU16(c.S0 + 44, (ushort)c.V0);
                  } else {
                      mm.WriteU16(c.S0 + 44, (ushort)c.V0);
                      // A nonzero value n at offset 148 sets one bit in a byte array at
                      // 0x80040000-16484. The byte is (n-1)>>3, taken from the sign-extended low
                      // 16 bits, and the bit is (n-1)&7. For example, n = 10 sets bit 1 of byte 1.
                      c.A0 = c.A2 - 1;
                      c.A1 = c.A0 << 16;
                      c.A1 = (uint)((int)c.A1 >> 19);
                      c.A0 = c.A0 & 7;
                      c.V0 = 1;
                      c.At = 0x80040000;
                      c.At = c.At + c.A1;
                      c.V1 = mm.ReadU8(c.At - 16484);
                      c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                      c.V1 = c.V1 | c.V0;
                      c.At = 0x80040000;
                      c.At = c.At + c.A1;
                      mm.WriteU8(c.At - 16484, (byte)c.V1);
                  }
              }
              // Only id 0 gets these stores: 0xFFFF0000, which is -65536 as a signed value, into
              // the word at offset 132, and 2048 into the halfword at offset 136.
              if (c.S1 != 0) {
                  c.V0 = 4294901760;
                  goto Block_13;
              }
              c.V0 = 4294901760;
              mm.WriteU32(c.S0 + 132, c.V0);
              c.V0 = 2048;
              mm.WriteU16(c.S0 + 136, (ushort)c.V0);
              goto Block_13;
              Block_6:
              c.V0 = mm.ReadU32(c.S0 + 12);
              if ((int)c.V0 >= 0) {
                  c.A2 = c.SP + 16;
              } else {
                  c.A2 = c.SP + 16;
                  c.A3 = 0;
                  c.A0 = (uint)(short)mm.ReadU16(c.S0 + 2);
                  c.A1 = (uint)(short)mm.ReadU16(c.S0 + 6);
                  c.V0 = 0x80040000;
                  c.V0 = mm.ReadU32(c.V0 - 14404);
                  c.A1 = c.A1 - 7;
                  c.RA = 0x801A6AFC;
                  Dispatcher.Call(c, m, c.V0);
                  c.V0 = mm.ReadU32(c.SP + 16);
                  c.V0 = c.V0 & 5;
                  if (c.V0 != 0) {
                      mm.WriteU32(c.S0 + 12, 0);
                  }
              }
              // After the routine at 0x801A524C runs, a second probe is made 7 units below. Its
              // result word at SP+16 decides between landing and continuing.
              c.RA = 0x801A6B1C;
              Dispatcher.Call(c, m, 0x801A524C);
              c.A2 = c.SP + 16;
              c.A3 = 0;
              c.A0 = (uint)(short)mm.ReadU16(c.S0 + 2);
              c.A1 = (uint)(short)mm.ReadU16(c.S0 + 6);
              c.V0 = 0x80040000;
              c.V0 = mm.ReadU32(c.V0 - 14404);
              c.A1 = c.A1 + 7;
              c.RA = 0x801A6B40;
              Dispatcher.Call(c, m, c.V0);
              // For a nonzero id, a probe hit while offset 12 is positive counts as landing. The
              // words at offsets 8 and 12 are cleared, 240 is stored in the byte at offset 128,
              // and the step advances.
              if (c.S1 != 0) {
                  c.V0 = mm.ReadU32(c.SP + 16);
                  c.V0 = c.V0 & 5;
                  if (c.V0 != 0) {
                      c.V0 = mm.ReadU32(c.S0 + 12);
                      if ((int)c.V0 <= 0) {
                          c.V0 = 240;
                      } else {
                          c.V0 = 240;
                          mm.WriteU32(c.S0 + 8, 0);
                          mm.WriteU32(c.S0 + 12, 0);
                          // The landing correction is the halfword 24 bytes into the probe buffer
                          // at SP+16. It is added to the halfword at offset 6 so the entity rests
                          // where the probe reported.
                          c.A0 = mm.ReadU16(c.SP + 40);
                          c.V1 = mm.ReadU16(c.S0 + 44);
                          mm.WriteU8(c.S0 + 128, (byte)c.V0);
                          c.V0 = mm.ReadU16(c.S0 + 6);
                          c.V1 = c.V1 + 1;
                          c.V0 = c.V0 + c.A0;
                          mm.WriteU16(c.S0 + 6, (ushort)c.V0);
                          mm.WriteU16(c.S0 + 44, (ushort)c.V1);
                          goto Block_7;
                      }
                  }
                  // When no landing is found, the routine at 0x801A527C runs. Both paths end in
                  // RBO2_CheckFieldCollision with A0 = 0x80180000+5208 and A1 = 2.
                  c.RA = 0x801A6BA0;
                  Dispatcher.Call(c, m, 0x801A527C);
                  Block_7:
                  c.A0 = 0x80180000;
                  c.A0 = c.A0 + 5208;
                  c.A1 = 2;
                  c.RA = 0x801A6BB0;
                  RBO2_CheckFieldCollision(c, m);
                  goto Block_13;
              }
              // For id 0, a probe hit lands without checking the sign of offset 12. It stores 96
              // rather than 240 in the countdown and skips the collision check.
              c.V0 = mm.ReadU32(c.SP + 16);
              c.V0 = c.V0 & 5;
              if (c.V0 == 0) {
                  c.V0 = 96;
              } else {
                  c.V0 = 96;
                  c.A0 = mm.ReadU16(c.SP + 40);
                  c.V1 = mm.ReadU16(c.S0 + 44);
                  mm.WriteU8(c.S0 + 128, (byte)c.V0);
                  c.V0 = mm.ReadU16(c.S0 + 6);
                  c.V1 = c.V1 + 1;
                  c.V0 = c.V0 + c.A0;
                  mm.WriteU16(c.S0 + 6, (ushort)c.V0);
                  mm.WriteU16(c.S0 + 44, (ushort)c.V1);
                  goto Block_13;
              }
              // An id-0 entity that has not landed calls RBO2_PrizeDropFall instead of the
              // routines at 0x801A524C/0x801A527C.
              c.RA = 0x801A6BF8;
              RBO2_PrizeDropFall(c, m);
              goto Block_13;
              Block_8:
              c.S1 = c.S1 & 65535;
              c.A0 = c.S1;
              c.RA = 0x801A6C0C;
              RBO2_PrizeDropFall2(c, m);
              c.V0 = mm.ReadU16(c.S0 + 48);
              c.V0 = c.V0 & 32768;
              if (c.V0 != 0) {
                  goto Block_13;
              }
              c.V0 = mm.ReadU8(c.S0 + 128);
              c.V0 = c.V0 - 1;
              mm.WriteU8(c.S0 + 128, (byte)c.V0);
              c.V0 = c.V0 & 255;
              if (c.V0 != 0) {
                  goto Block_13;
              }
              // When the countdown reaches zero, it is reloaded with 80 for a nonzero id or 64 for
              // id 0, and the step advances.
              if (c.S1 != 0) {
                  c.V0 = 80;
              } else {
                  c.V0 = 80;
                  c.V0 = 64;
              }
              mm.WriteU8(c.S0 + 128, (byte)c.V0);
              c.V0 = mm.ReadU16(c.S0 + 44);
              c.V0 = c.V0 + 1;
              mm.WriteU16(c.S0 + 44, (ushort)c.V0);
              goto Block_13;
              Block_9:
              c.A0 = c.S1;
              c.RA = 0x801A6C68;
              RBO2_PrizeDropFall2(c, m);
              c.V0 = mm.ReadU8(c.S0 + 128);
              c.V1 = c.V0 + 255;
              c.V0 = c.V1;
              mm.WriteU8(c.S0 + 128, (byte)c.V0);
              c.V0 = c.V0 & 255;
              // When the counter reaches zero, Block_16 runs the routine at 0x801A4E98 on the
              // entity. Otherwise, counter values with bit 1 set clear the halfword at offset 86;
              // for example, 6 clears it and 5 leaves it.
              if (c.V0 == 0) {
                  c.V0 = c.V1 & 2;
                  goto Block_16;
              }
              c.V0 = c.V1 & 2;
              if (c.V0 == 0) {
                  goto Block_13;
              }
              mm.WriteU16(c.S0 + 86, (ushort)0);
              goto Block_13;
              Block_10:
              c.A0 = c.S1 & 65535;
              c.V0 = (uint)((c.A0 < 2) ? 1 : 0);
              if (c.V0 == 0) {
                  c.V0 = (uint)((c.A0 < 12) ? 1 : 0);
              } else {
                  c.V0 = (uint)((c.A0 < 12) ? 1 : 0);
                  c.RA = 0x801A6CB0;
                  RBO2_CollectHeart(c, m);
                  goto Block_13;
              }
              if (c.V0 == 0) {
                  c.V0 = 12;
              } else {
                  c.V0 = 12;
                  c.RA = 0x801A6CC8;
                  RBO2_CollectGold(c, m);
                  goto Block_13;
              }
              // Each comparison result is computed one test ahead of its use. A0 is compared with
              // 12 for equality before the below-14 result is consulted, so an id that reaches
              // that test can only be 13.
              if (c.A0 != c.V0) {
                  c.V0 = (uint)((c.A0 < 14) ? 1 : 0);
              } else {
                  c.V0 = (uint)((c.A0 < 14) ? 1 : 0);
                  c.RA = 0x801A6CE0;
                  RBO2_CollectHeartVessel(c, m);
                  goto Block_13;
              }
              if (c.V0 == 0) {
                  c.V0 = (uint)((c.A0 < 23) ? 1 : 0);
              } else {
                  c.V0 = (uint)((c.A0 < 23) ? 1 : 0);
                  c.RA = 0x801A6CF8;
                  Dispatcher.Call(c, m, 0x801A6890);
                  goto Block_13;
              }
              if (c.V0 == 0) {
                  c.V0 = 23;
              } else {
                  c.V0 = 23;
                  c.RA = 0x801A6D10;
                  RBO2_CollectSubweapon(c, m);
                  goto Block_13;
              }
              // Any id above 23 matches no collect routine and goes to Block_16.
              if (c.A0 == c.V0) {
                  c.RA = 0x801A6D28;
                  RBO2_CollectLifeVessel(c, m);
                  goto Block_13;
              }
              Block_16:
              c.A0 = c.S0;
              c.RA = 0x801A6D38;
              Dispatcher.Call(c, m, 0x801A4E98);
              goto Block_13;
              Block_12:
              c.V1 = mm.ReadU16(c.S0 + 46);
              c.V0 = 1;
              if (c.V1 == c.V0) {
                  c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
              } else {
                  c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                  if (c.V0 != 0) {
                      if (c.V1 == 0) {
                          c.V0 = c.S1 - 14;
                          goto Block_17;
                      }
                      c.V0 = c.S1 - 14;
                      goto Block_13;
                  }
                  c.V0 = 2;
                  if (c.V1 != c.V0) {
                      goto Block_13;
                  }
                  goto Block_23;
                  Block_17:
                  c.V0 = (uint)((c.V0 < 9) ? 1 : 0);
                  if (c.V0 == 0) {
                      mm.WriteU16(c.S0 + 86, (ushort)0);
                  } else {
                      mm.WriteU16(c.S0 + 86, (ushort)0);
                      c.V0 = 0x80090000;
                      c.V0 = mm.ReadU32(c.V0 + 31740);
                      c.V0 = c.V0 << 1;
                      c.At = 0x80180000;
                      c.At = c.At + c.V0;
                      c.V0 = mm.ReadU16(c.At + 5012);
                      if (c.S1 != c.V0) {
                          c.A0 = 4;
                          goto Block_18;
                      }
                      c.A0 = 4;
                      c.S1 = 1;
                      mm.WriteU16(c.S0 + 48, (ushort)c.S1);
                  }
                  c.A0 = 4;
                  Block_18:
                  c.V0 = 0x80040000;
                  c.V0 = mm.ReadU32(c.V0 - 14408);
                  c.A1 = 1;
                  c.RA = 0x801A6DD0;
                  Dispatcher.Call(c, m, c.V0);
                  c.V0 = c.V0 << 16;
                  c.A0 = (uint)((int)c.V0 >> 16);
                  c.V0 = 4294967295;
                  if (c.A0 == c.V0) {
                      c.V0 = c.A0 << 1;
                      goto Block_13;
                  }
                  // The shifts and adds compute the index times 52. For index 3: 3*2+3 = 9, times
                  // 4 is 36, plus 3 is 39, times 4 is 156. The result is added to 0x80080000+28652
                  // to address the record.
                  c.V0 = c.A0 << 1;
                  c.V0 = c.V0 + c.A0;
                  c.V0 = c.V0 << 2;
                  c.V0 = c.V0 + c.A0;
                  c.V0 = c.V0 << 2;
                  c.V1 = 0x80080000;
                  c.V1 = c.V1 + 28652;
                  c.A1 = c.V0 + c.V1;
                  c.V0 = mm.ReadU32(c.S0 + 52);
                  c.V1 = 8388608;
                  // The index is saved at offset 100 so later calls can find the record again. Bit
                  // 23 (8388608) is set in the word at offset 52, and the finishing code in
                  // Block_23 clears that bit.
                  mm.WriteU32(c.S0 + 100, c.A0);
                  c.V0 = c.V0 | c.V1;
                  mm.WriteU32(c.S0 + 52, c.V0);
                  // The new record gets fixed halfwords (26 at +26, 368 at +14, 8 at +50). Bytes
                  // at +24/+37/+48/+49 get 32, the twelve bytes at +4–6/+16–18/+28–30/+40–42 get
                  // 128, and four bytes are zeroed.
                  c.V0 = 26;
                  mm.WriteU16(c.A1 + 26, (ushort)c.V0);
                  c.V0 = 368;
                  mm.WriteU16(c.A1 + 14, (ushort)c.V0);
                  c.V0 = 32;
                  mm.WriteU8(c.A1 + 49, (byte)c.V0);
                  mm.WriteU8(c.A1 + 37, (byte)c.V0);
                  mm.WriteU8(c.A1 + 48, (byte)c.V0);
                  mm.WriteU8(c.A1 + 24, (byte)c.V0);
                  c.V0 = 128;
                  mm.WriteU8(c.A1 + 42, (byte)c.V0);
                  mm.WriteU8(c.A1 + 30, (byte)c.V0);
                  mm.WriteU8(c.A1 + 18, (byte)c.V0);
                  mm.WriteU8(c.A1 + 6, (byte)c.V0);
                  mm.WriteU8(c.A1 + 41, (byte)c.V0);
                  mm.WriteU8(c.A1 + 29, (byte)c.V0);
                  mm.WriteU8(c.A1 + 17, (byte)c.V0);
                  mm.WriteU8(c.A1 + 5, (byte)c.V0);
                  mm.WriteU8(c.A1 + 40, (byte)c.V0);
                  mm.WriteU8(c.A1 + 28, (byte)c.V0);
                  mm.WriteU8(c.A1 + 16, (byte)c.V0);
                  mm.WriteU8(c.A1 + 4, (byte)c.V0);
                  c.V0 = 8;
                  mm.WriteU8(c.A1 + 25, (byte)0x0);
                  mm.WriteU8(c.A1 + 13, (byte)0x0);
                  mm.WriteU8(c.A1 + 36, (byte)0x0);
                  mm.WriteU8(c.A1 + 12, (byte)0x0);
                  mm.WriteU16(c.A1 + 50, (ushort)c.V0);
                  // Halfword +38 of the record takes the entity's offset 36 plus 1. The sub-step
                  // then becomes 1, so the next call takes the landing path.
                  c.V0 = mm.ReadU16(c.S0 + 36);
                  c.V0 = c.V0 + 1;
                  mm.WriteU16(c.A1 + 38, (ushort)c.V0);
                  c.V0 = mm.ReadU16(c.S0 + 46);
                  c.V0 = c.V0 + 1;
                  mm.WriteU16(c.S0 + 46, (ushort)c.V0);
                  goto Block_13;
              }
              // Sub-step 1 uses the same probe-below landing as Block_6. On landing, it clears
              // offsets 8 and 12, applies the SP+40 correction to offset 6, and advances the
              // sub-step to 2.
              c.RA = 0x801A6EB0;
              Dispatcher.Call(c, m, 0x801A524C);
              c.A2 = c.SP + 16;
              c.A3 = 0;
              c.A0 = (uint)(short)mm.ReadU16(c.S0 + 2);
              c.A1 = (uint)(short)mm.ReadU16(c.S0 + 6);
              c.V0 = 0x80040000;
              c.V0 = mm.ReadU32(c.V0 - 14404);
              c.A1 = c.A1 + 7;
              c.RA = 0x801A6ED4;
              Dispatcher.Call(c, m, c.V0);
              c.V0 = mm.ReadU32(c.SP + 16);
              c.V0 = c.V0 & 5;
              if (c.V0 != 0) {
                  c.V0 = mm.ReadU32(c.S0 + 12);
                  if ((int)c.V0 > 0) {
                      c.V0 = mm.ReadU16(c.S0 + 6);
                      c.V1 = mm.ReadU16(c.S0 + 46);
                      mm.WriteU32(c.S0 + 8, 0);
                      mm.WriteU32(c.S0 + 12, 0);
                      c.A0 = mm.ReadU16(c.SP + 40);
                      c.V1 = c.V1 + 1;
                      c.V0 = c.V0 + c.A0;
                      mm.WriteU16(c.S0 + 6, (ushort)c.V0);
                      mm.WriteU16(c.S0 + 46, (ushort)c.V1);
                      goto Block_14;
                  }
              }
              c.RA = 0x801A6F28;
              Dispatcher.Call(c, m, 0x801A527C);
              Block_14:
              c.A0 = 0x80180000;
              c.A0 = c.A0 + 5208;
              c.A1 = 2;
              c.RA = 0x801A6F38;
              RBO2_CheckFieldCollision(c, m);
              c.V0 = (uint)(short)mm.ReadU16(c.S0 + 138);
              mm.WriteU16(c.S0 + 86, (ushort)0);
              if (c.V0 == 0) {
                  c.V1 = c.V0;
              } else {
                  c.V1 = c.V0;
                  c.V0 = c.V1 - 1;
                  mm.WriteU16(c.S0 + 138, (ushort)c.V0);
                  goto Block_13;
              }
              // Once offset 138 is zero, the record is found again from offset 100. Its coordinate
              // halfwords are set to the entity's position at offsets 2 and 6 minus and plus 1,
              // and +50 is set to 55.
              c.V1 = mm.ReadU32(c.S0 + 100);
              c.A0 = 0x80080000;
              c.A0 = c.A0 + 28652;
              c.V0 = c.V1 << 1;
              c.V0 = c.V0 + c.V1;
              c.V0 = c.V0 << 2;
              c.V0 = c.V0 + c.V1;
              c.V0 = c.V0 << 2;
              c.V1 = mm.ReadU16(c.S0 + 2);
              c.A1 = c.V0 + c.A0;
              c.V1 = c.V1 - 1;
              mm.WriteU16(c.A1 + 32, (ushort)c.V1);
              mm.WriteU16(c.A1 + 8, (ushort)c.V1);
              c.V0 = mm.ReadU16(c.S0 + 2);
              c.V0 = c.V0 + 1;
              mm.WriteU16(c.A1 + 44, (ushort)c.V0);
              mm.WriteU16(c.A1 + 20, (ushort)c.V0);
              c.V0 = mm.ReadU16(c.S0 + 6);
              c.V0 = c.V0 - 1;
              mm.WriteU16(c.A1 + 22, (ushort)c.V0);
              mm.WriteU16(c.A1 + 10, (ushort)c.V0);
              c.V0 = mm.ReadU16(c.S0 + 6);
              c.V1 = 55;
              mm.WriteU16(c.A1 + 50, (ushort)c.V1);
              c.V0 = c.V0 + 1;
              mm.WriteU16(c.A1 + 46, (ushort)c.V0);
              mm.WriteU16(c.A1 + 34, (ushort)c.V0);
              goto Block_13;
              Block_23:
              c.A0 = c.S1;
              c.RA = 0x801A6FD4;
              RBO2_PrizeDropFall2(c, m);
              c.V1 = mm.ReadU32(c.S0 + 100);
              c.A0 = mm.ReadU16(c.S0 + 138);
              c.V0 = c.V1 << 1;
              c.V0 = c.V0 + c.V1;
              c.V0 = c.V0 << 2;
              c.V0 = c.V0 + c.V1;
              c.V0 = c.V0 << 2;
              c.V1 = 0x80080000;
              c.V1 = c.V1 + 28652;
              c.A1 = c.V0 + c.V1;
              c.A0 = c.A0 + 1;
              c.V1 = c.A0;
              c.V0 = c.A0 << 16;
              c.V0 = (uint)((int)c.V0 >> 16);
              c.V0 = (uint)(((int)c.V0 < 17) ? 1 : 0);
              if (c.V0 == 0) {
                  mm.WriteU16(c.S0 + 138, (ushort)c.V1);
              } else {
                  mm.WriteU16(c.S0 + 138, (ushort)c.V1);
                  c.A2 = c.V1;
                  mm.WriteU16(c.S0 + 86, (ushort)0);
                  goto Block_15;
              }
              // From 17 on, the half-extent is 32 minus the count, so it runs 1…16 and then
              // shrinks 15…0. Each call also lowers the record's three bytes at +40/+41/+42 by 8
              // and copies each to its three other slots.
              c.V1 = 32;
              c.A2 = c.V1 - c.A0;
              c.V0 = mm.ReadU8(c.A1 + 40);
              c.V1 = mm.ReadU8(c.A1 + 41);
              c.A0 = mm.ReadU8(c.A1 + 42);
              c.V0 = c.V0 - 8;
              c.V1 = c.V1 - 8;
              c.A0 = c.A0 - 8;
              mm.WriteU8(c.A1 + 40, (byte)c.V0);
              mm.WriteU8(c.A1 + 28, (byte)c.V0);
              mm.WriteU8(c.A1 + 16, (byte)c.V0);
              mm.WriteU8(c.A1 + 4, (byte)c.V0);
              mm.WriteU8(c.A1 + 41, (byte)c.V1);
              mm.WriteU8(c.A1 + 29, (byte)c.V1);
              mm.WriteU8(c.A1 + 17, (byte)c.V1);
              mm.WriteU8(c.A1 + 5, (byte)c.V1);
              mm.WriteU8(c.A1 + 42, (byte)c.A0);
              mm.WriteU8(c.A1 + 30, (byte)c.A0);
              mm.WriteU8(c.A1 + 18, (byte)c.A0);
              mm.WriteU8(c.A1 + 6, (byte)c.A0);
              Block_15:
              c.V0 = mm.ReadU16(c.S0 + 2);
              c.V0 = c.V0 - c.A2;
              mm.WriteU16(c.A1 + 32, (ushort)c.V0);
              mm.WriteU16(c.A1 + 8, (ushort)c.V0);
              c.V0 = mm.ReadU16(c.S0 + 2);
              c.V0 = c.A2 + c.V0;
              mm.WriteU16(c.A1 + 44, (ushort)c.V0);
              mm.WriteU16(c.A1 + 20, (ushort)c.V0);
              c.V0 = mm.ReadU16(c.S0 + 6);
              c.V0 = c.V0 - c.A2;
              mm.WriteU16(c.A1 + 22, (ushort)c.V0);
              mm.WriteU16(c.A1 + 10, (ushort)c.V0);
              c.V0 = mm.ReadU16(c.S0 + 6);
              c.V0 = c.A2 + c.V0;
              mm.WriteU16(c.A1 + 46, (ushort)c.V0);
              mm.WriteU16(c.A1 + 34, (ushort)c.V0);
              // When the count reaches exactly 32, the record index is passed to the function
              // pointer at 0x80040000-14412. Then 208 goes to the byte at offset 128, the step
              // becomes 3 and the sub-step 0.
              c.V1 = (uint)(short)mm.ReadU16(c.S0 + 138);
              c.V0 = 32;
              if (c.V1 == c.V0) {
                  c.A0 = mm.ReadU32(c.S0 + 100);
                  c.V0 = 0x80040000;
                  c.V0 = mm.ReadU32(c.V0 - 14412);
                  c.RA = 0x801A70EC;
                  Dispatcher.Call(c, m, c.V0);
                  // 0xFF7F0000 | 0xFFFF gives the mask 0xFF7FFFFF, which clears only bit 23 of
                  // offset 52.
                  c.A0 = 4286513152;
                  c.A0 = c.A0 | 65535;
                  c.V1 = mm.ReadU32(c.S0 + 52);
                  c.V0 = 208;
                  mm.WriteU8(c.S0 + 128, (byte)c.V0);
                  c.V0 = 3;
                  mm.WriteU16(c.S0 + 44, (ushort)c.V0);
                  mm.WriteU16(c.S0 + 46, (ushort)0);
                  c.V1 = c.V1 & c.A0;
                  mm.WriteU32(c.S0 + 52, c.V1);
              }
          }
          Block_13:
          c.RA = mm.ReadU32(c.SP + 80);
          c.S1 = mm.ReadU32(c.SP + 76);
          c.S0 = mm.ReadU32(c.SP + 72);
          c.SP = c.SP + 88;
          return;
          Block_19:
          c.V0 = 0x80040000;
          c.V0 = mm.ReadU32(c.V0 - 13920);
          if (c.V0 == 0) {
              c.A0 = 0;
          } else {
              c.A0 = 0;
              c.V0 = 0x801A0000;
              c.V0 = c.V0 + 26808;
              mm.WriteU32(c.S0 + 40, c.V0);
              c.V0 = 3;
              mm.WriteU16(c.S0 + 48, (ushort)0);
              mm.WriteU16(c.S0 + 38, (ushort)c.V0);
              c.RA = 0x801A737C;
              // After func_801A5AD8 runs, this method calls itself with A0 set to the same entity,
              // and then leaves through Block_38.
              func_801A5AD8(c, m);
              c.A0 = c.S0;
              c.RA = 0x801A7384;
              RBO2_EntityPrizeDrop(c, m);
              goto Block_38;
          }
          // When the global word is zero, the entity is initialised as in Block_4, offset 124 is
          // cleared, and control goes to the blink handling in Block_37.
          c.A0 = 0x80180000;
          c.A0 = c.A0 + 1076;
          c.RA = 0x801A739C;
          RBO2_InitializeEntity(c, m);
          mm.WriteU16(c.S0 + 124, (ushort)0);
          goto Block_37;
          Block_20:
          c.A2 = c.SP + 16;
          c.A0 = (uint)(short)mm.ReadU16(c.S0 + 2);
          c.A1 = (uint)(short)mm.ReadU16(c.S0 + 6);
          c.V0 = 0x80040000;
          c.V0 = mm.ReadU32(c.V0 - 14404);
          c.A3 = 0;
          c.RA = 0x801A73C4;
          Dispatcher.Call(c, m, c.V0);
          c.V0 = mm.ReadU32(c.SP + 16);
          c.V0 = c.V0 & 7;
          if (c.V0 != 0) {
              c.S1 = 0;
              goto Block_36;
          }
          c.S1 = 0;
          c.S5 = 0x801B0000;
          c.S5 = c.S5 - 5880;
          // The loop scans a 32-entry halfword table at 0x801B0000-5880 for the first zero entry.
          // It polls interrupts on every pass. If no entry is zero, the index ends at 32.
          c.V0 = c.S1 << 16;
          while (true) {
              Interrupts.Poll(c, m);
              // Shifting left 16 and then arithmetically right 15 turns the 16-bit index into a
              // byte offset. For example, index 3 becomes offset 6.
              c.V0 = (uint)((int)c.V0 >> 15);
              c.V0 = c.V0 + c.S5;
              c.V0 = mm.ReadU16(c.V0);
              if (c.V0 == 0) {
                  c.V0 = c.S1 + 1;
                  goto Block_21;
              }
              c.V0 = c.S1 + 1;
              c.S1 = c.V0;
              c.V0 = c.V0 << 16;
              c.V0 = (uint)((int)c.V0 >> 16);
              c.V0 = (uint)(((int)c.V0 < 32) ? 1 : 0);
              if (c.V0 == 0) {
                  break;
              }
              c.V0 = c.S1 << 16;
          }
          c.V0 = c.S1 << 16;
          Block_21:
          c.V0 = c.S1 << 16;
          c.S4 = (uint)((int)c.V0 >> 16);
          c.V0 = (uint)(((int)c.S4 < 32) ? 1 : 0);
          if (c.V0 != 0) {
              // With a free entry found, the id bit for offset 148 is set exactly as in Block_5,
              // and then a record is requested with A0 = 4 and A1 = 1.
              c.V0 = (uint)(short)mm.ReadU16(c.S0 + 148);
              if (c.V0 == 0) {
                  c.A0 = c.V0;
              } else {
                  c.A0 = c.V0;
                  c.A0 = c.A0 - 1;
                  c.A1 = c.A0 << 16;
                  c.A1 = (uint)((int)c.A1 >> 19);
                  c.A0 = c.A0 & 7;
                  c.V0 = 1;
                  c.At = 0x80040000;
                  c.At = c.At + c.A1;
                  c.V1 = mm.ReadU8(c.At - 16484);
                  c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                  c.V1 = c.V1 | c.V0;
                  c.At = 0x80040000;
                  c.At = c.At + c.A1;
                  mm.WriteU8(c.At - 16484, (byte)c.V1);
              }
              c.A0 = 4;
              c.V0 = 0x80040000;
              c.V0 = mm.ReadU32(c.V0 - 14408);
              c.A1 = 1;
              c.RA = 0x801A7484;
              Dispatcher.Call(c, m, c.V0);
              c.V0 = c.V0 << 16;
              c.S3 = (uint)((int)c.V0 >> 16);
              c.V0 = 4294967295;
              if (c.S3 != c.V0) {
                  c.V1 = 8388608;
                  goto Block_22;
              }
              c.V1 = 8388608;
          }
          // Either a full table or a -1 record result calls the routine at 0x801A4E98 on the
          // entity and returns through Block_38.
          c.A0 = c.S0;
          c.RA = 0x801A74A0;
          Dispatcher.Call(c, m, 0x801A4E98);
          goto Block_38;
          Block_22:
          c.V0 = mm.ReadU32(c.S0 + 52);
          mm.WriteU32(c.S0 + 100, c.S3);
          c.V0 = c.V0 | c.V1;
          mm.WriteU32(c.S0 + 52, c.V0);
          c.V0 = c.S4 << 1;
          c.V0 = c.V0 + c.S5;
          c.V1 = 480;
          mm.WriteU16(c.V0, (ushort)c.V1);
          // The low 16 bits of S2, as held on entry, choose a table. Values below 169 read a table
          // whose address is the word at 0x80040000-14288, using a 52-byte stride and halfwords
          // +44/+46. Both paths store the entry index at offset 140.
          c.V1 = c.S2 & 65535;
          c.V0 = (uint)((c.V1 < 169) ? 1 : 0);
          if (c.V0 == 0) {
              mm.WriteU16(c.S0 + 140, (ushort)c.S1);
          } else {
              mm.WriteU16(c.S0 + 140, (ushort)c.S1);
              c.V0 = c.V1 << 1;
              c.V0 = c.V0 + c.V1;
              c.V0 = c.V0 << 2;
              c.V0 = c.V0 + c.V1;
              c.V1 = 0x80040000;
              c.V1 = mm.ReadU32(c.V1 - 14288);
              c.V0 = c.V0 << 2;
              c.V0 = c.V0 + c.V1;
              c.A0 = mm.ReadU16(c.V0 + 44);
              c.A1 = mm.ReadU16(c.V0 + 46);
              goto Block_27;
          }
          // Values of 169 and above subtract 169 and index the table at 0x80040000-14284 with a
          // 32-byte stride. For example, S2 = 200 reads entry 31 at byte 992, halfwords +24/+26.
          c.S2 = c.S2 - 169;
          c.V0 = c.S2 & 65535;
          c.V1 = 0x80040000;
          c.V1 = mm.ReadU32(c.V1 - 14284);
          c.V0 = c.V0 << 5;
          c.V0 = c.V0 + c.V1;
          c.A0 = mm.ReadU16(c.V0 + 24);
          c.A1 = mm.ReadU16(c.V0 + 26);
          Block_27:
          c.V0 = 0x80040000;
          c.V0 = mm.ReadU32(c.V0 - 14292);
          c.A2 = c.S4;
          c.RA = 0x801A753C;
          Dispatcher.Call(c, m, c.V0);
          c.V0 = c.S3 << 1;
          c.V0 = c.V0 + c.S3;
          c.V0 = c.V0 << 2;
          c.V0 = c.V0 + c.S3;
          c.V0 = c.V0 << 2;
          c.V1 = 0x80080000;
          c.V1 = c.V1 + 28652;
          c.A3 = c.V0 + c.V1;
          // The record's bytes derive from the entry index. For index 10, (10&7)<<4 = 32 gives 33
          // at +12/+36 and 47 at +24/+48, and (10&24)<<1 = 16 gives 145 at +13/+25 and 159 at
          // +37/+49. Halfword +14 becomes 474.
          c.V1 = c.S1;
          c.A0 = c.V1 & 7;
          c.A0 = c.A0 << 4;
          c.A1 = c.A0 | 1;
          c.A0 = c.A0 | 15;
          c.V1 = c.V1 & 24;
          c.V1 = c.V1 << 1;
          c.A2 = c.V1 | 129;
          c.V1 = c.V1 | 143;
          c.V0 = 26;
          mm.WriteU16(c.A3 + 26, (ushort)c.V0);
          c.V0 = c.S1 + 464;
          mm.WriteU8(c.A3 + 49, (byte)c.V1);
          mm.WriteU8(c.A3 + 37, (byte)c.V1);
          // V1 is reloaded with 128 before the +38 store, so both record +38 and the entity's
          // offset 124 receive 128 rather than 159.
          c.V1 = 128;
          mm.WriteU16(c.A3 + 14, (ushort)c.V0);
          c.V0 = 6;
          mm.WriteU8(c.A3 + 36, (byte)c.A1);
          mm.WriteU8(c.A3 + 12, (byte)c.A1);
          mm.WriteU8(c.A3 + 48, (byte)c.A0);
          mm.WriteU8(c.A3 + 24, (byte)c.A0);
          mm.WriteU8(c.A3 + 25, (byte)c.A2);
          mm.WriteU8(c.A3 + 13, (byte)c.A2);
          mm.WriteU16(c.A3 + 38, (ushort)c.V1);
          mm.WriteU16(c.A3 + 50, (ushort)c.V0);
          // The current step is loaded into V0, so Block_31 stores step+1.
          c.V0 = mm.ReadU16(c.S0 + 44);
          mm.WriteU16(c.S0 + 124, (ushort)c.V1);
          goto Block_31;
          Block_24:
          c.V0 = mm.ReadU32(c.S0 + 12);
          if ((int)c.V0 >= 0) {
              c.A2 = c.SP + 16;
          } else {
              c.A2 = c.SP + 16;
              c.A3 = 0;
              c.A0 = (uint)(short)mm.ReadU16(c.S0 + 2);
              c.A1 = (uint)(short)mm.ReadU16(c.S0 + 6);
              c.V0 = 0x80040000;
              c.V0 = mm.ReadU32(c.V0 - 14404);
              c.A1 = c.A1 - 7;
              c.RA = 0x801A75FC;
              Dispatcher.Call(c, m, c.V0);
              c.V0 = mm.ReadU32(c.SP + 16);
              c.V0 = c.V0 & 5;
              if (c.V0 != 0) {
                  mm.WriteU32(c.S0 + 12, 0);
              }
          }
          c.RA = 0x801A761C;
          Dispatcher.Call(c, m, 0x801A524C);
          c.A2 = c.SP + 16;
          c.A3 = 0;
          c.A0 = (uint)(short)mm.ReadU16(c.S0 + 2);
          c.A1 = (uint)(short)mm.ReadU16(c.S0 + 6);
          c.V0 = 0x80040000;
          c.V0 = mm.ReadU32(c.V0 - 14404);
          c.A1 = c.A1 + 7;
          c.RA = 0x801A7640;
          Dispatcher.Call(c, m, c.V0);
          c.V0 = mm.ReadU32(c.SP + 16);
          c.V0 = c.V0 & 5;
          if (c.V0 != 0) {
              c.V0 = mm.ReadU32(c.S0 + 12);
              if ((int)c.V0 <= 0) {
                  c.V0 = 240;
              } else {
                  c.V0 = 240;
                  mm.WriteU32(c.S0 + 8, 0);
                  mm.WriteU32(c.S0 + 12, 0);
                  c.A0 = mm.ReadU16(c.SP + 40);
                  c.V1 = mm.ReadU16(c.S0 + 44);
                  mm.WriteU8(c.S0 + 128, (byte)c.V0);
                  c.V0 = mm.ReadU16(c.S0 + 6);
                  c.V1 = c.V1 + 1;
                  c.V0 = c.V0 + c.A0;
                  mm.WriteU16(c.S0 + 6, (ushort)c.V0);
                  mm.WriteU16(c.S0 + 44, (ushort)c.V1);
                  goto Block_33;
              }
          }
          c.RA = 0x801A7698;
          Dispatcher.Call(c, m, 0x801A527C);
          Block_33:
          c.A0 = 0x80180000;
          c.A0 = c.A0 + 5208;
          c.A1 = 2;
          c.RA = 0x801A76A8;
          RBO2_CheckFieldCollision(c, m);
          goto Block_37;
          Block_26:
          c.A0 = 1;
          c.RA = 0x801A76B8;
          RBO2_PrizeDropFall2(c, m);
          c.V0 = mm.ReadU16(c.S0 + 48);
          c.V0 = c.V0 & 32768;
          if (c.V0 != 0) {
              c.V1 = 16;
              goto Block_32;
          }
          c.V1 = 16;
          // Otherwise the byte at offset 128 counts down. At zero, it is reloaded with 80 and the
          // step advances through Block_31.
          c.V0 = mm.ReadU8(c.S0 + 128);
          c.V0 = c.V0 - 1;
          mm.WriteU8(c.S0 + 128, (byte)c.V0);
          c.V0 = c.V0 & 255;
          if (c.V0 != 0) {
              c.V1 = 80;
              goto Block_37;
          }
          c.V1 = 80;
          c.V0 = mm.ReadU16(c.S0 + 44);
          mm.WriteU8(c.S0 + 128, (byte)c.V1);
          Block_31:
          c.V0 = c.V0 + 1;
          mm.WriteU16(c.S0 + 44, (ushort)c.V0);
          goto Block_37;
          Block_32:
          c.V0 = (uint)(short)mm.ReadU16(c.S0 + 140);
          c.V0 = c.V0 << 1;
          c.At = 0x801B0000;
          c.At = c.At + c.V0;
          mm.WriteU16(c.At - 5880, (ushort)c.V1);
          goto Block_37;
          Block_29:
          c.A0 = 1;
          c.RA = 0x801A7724;
          RBO2_PrizeDropFall2(c, m);
          c.V0 = mm.ReadU8(c.S0 + 128);
          c.A0 = c.V0 + 255;
          c.V0 = c.A0;
          mm.WriteU8(c.S0 + 128, (byte)c.V0);
          c.V0 = c.V0 & 255;
          if (c.V0 == 0) {
              goto Block_36;
          }
          c.V1 = mm.ReadU32(c.S0 + 100);
          c.V0 = c.V1 << 1;
          c.V0 = c.V0 + c.V1;
          c.V0 = c.V0 << 2;
          c.V0 = c.V0 + c.V1;
          c.V0 = c.V0 << 2;
          c.V1 = 0x80080000;
          c.V1 = c.V1 + 28652;
          c.A3 = c.V0 + c.V1;
          // While counting, the record's halfword +50 is set to 8 when bit 1 of the new counter
          // value is set and to 2 otherwise. For example, 6 gives 8 and 5 gives 2.
          c.V0 = c.A0 & 2;
          if (c.V0 == 0) {
              c.V0 = 8;
          } else {
              c.V0 = 8;
              mm.WriteU16(c.A3 + 50, (ushort)c.V0);
              goto Block_37;
          }
          c.V0 = 2;
          mm.WriteU16(c.A3 + 50, (ushort)c.V0);
          goto Block_37;
          Block_30:
          c.S1 = 0x80090000;
          c.S1 = c.S1 + 29712;
          c.V0 = mm.ReadU32(c.S1);
          if (c.V0 != 0) {
              c.A0 = 0x80090000;
              c.A0 = mm.ReadU32(c.A0 + 29716);
              c.V0 = 0x80040000;
              c.V0 = mm.ReadU32(c.V0 - 14412);
              c.RA = 0x801A77C0;
              Dispatcher.Call(c, m, c.V0);
              mm.WriteU32(c.S1, 0);
          }
          // The function pointer at 0x80040000-14372 is called with A0 = 1660 before the table
          // lookup.
          c.V0 = 0x80040000;
          c.V0 = mm.ReadU32(c.V0 - 14372);
          c.A0 = 1660;
          c.RA = 0x801A77D8;
          Dispatcher.Call(c, m, c.V0);
          // S2 is split at 169 as in Block_22, giving A1 = 0 with a 52-byte stride or A1 = 2 with
          // a 32-byte stride over S2-169. The index stays in A0.
          c.A0 = c.S2 & 65535;
          c.V0 = (uint)((c.A0 < 169) ? 1 : 0);
          if (c.V0 == 0) {
              c.V0 = c.A0 << 1;
          } else {
              c.V0 = c.A0 << 1;
              c.A1 = 0;
              c.V0 = c.V0 + c.A0;
              c.V0 = c.V0 << 2;
              c.V0 = c.V0 + c.A0;
              c.V1 = 0x80040000;
              c.V1 = mm.ReadU32(c.V1 - 14288);
              c.V0 = c.V0 << 2;
              goto Block_35;
          }
          c.S2 = c.S2 - 169;
          c.A0 = c.S2 & 65535;
          c.A1 = 2;
          c.V1 = 0x80040000;
          c.V1 = mm.ReadU32(c.V1 - 14284);
          c.V0 = c.A0 << 5;
          Block_35:
          c.V0 = c.V0 + c.V1;
          c.V1 = 0x80040000;
          c.V1 = mm.ReadU32(c.V1 - 14260);
          c.S1 = mm.ReadU32(c.V0);
          c.RA = 0x801A7838;
          Dispatcher.Call(c, m, c.V1);
          c.A0 = c.S1;
          c.A1 = 1;
          c.RA = 0x801A7844;
          Dispatcher.Call(c, m, 0x801AC7CC);
          Block_36:
          c.A0 = c.S0;
          c.RA = 0x801A784C;
          Dispatcher.Call(c, m, 0x801A4E98);
          Block_37:
          c.V0 = mm.ReadU16(c.S0 + 44);
          c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
          if (c.V0 == 0) {
              c.V0 = mm.ReadU16(c.S0 + 124);
              if (c.V0 != 0) {
                  c.V0 = mm.ReadU16(c.S0 + 124);
                  c.V0 = c.V0 - 1;
                  mm.WriteU16(c.S0 + 124, (ushort)c.V0);
              }
              c.A1 = mm.ReadU16(c.S0 + 124);
              c.A0 = c.S0;
              c.RA = 0x801A788C;
              RBO2_BlinkItem(c, m);
          }
          Block_38:
          c.RA = mm.ReadU32(c.SP + 88);
          c.S5 = mm.ReadU32(c.SP + 84);
          c.S4 = mm.ReadU32(c.SP + 80);
          c.S3 = mm.ReadU32(c.SP + 76);
          c.S2 = mm.ReadU32(c.SP + 72);
          c.S1 = mm.ReadU32(c.SP + 68);
          c.S0 = mm.ReadU32(c.SP + 64);
          c.SP = c.SP + 96;
          return;
      }
  }
}
