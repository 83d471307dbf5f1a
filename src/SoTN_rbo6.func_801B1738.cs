/*
 * Runs one update of an entity state machine whose step is the halfword at entity+44, then draws a
 * GTE-projected rotating object and a segmented strip effect. Step 0 claims a 52-byte record
 * through global function pointers, splits its node chain into 20 triangles (head at entity+124)
 * and the rest (head at entity+128), and seeds speeds and angles. Steps 1 to 6 wait on globals or
 * counters, and step 7 counts down to DestroyEntity_rbo6. Steps 0 to 6 and any step of 8 or more
 * end in a shared drawing tail unless setup fails. State passes through entity fields, fixed
 * global words, the stack frame and a work area at 528482304.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo6
{
   [MethodImpl(MethodImplOptions.NoInlining)]
   public static void func_801B1738(CpuContext c, IMemory m)
   {
      // The entity pointer arrives in A0 and stays in S2 until the strip loop reuses S2 as a byte
      // cursor. The epilogue at L_Return restores S2 and the other saved registers from this
      // 296-byte frame.
      PSMemory p = (PSMemory)m;
      c.SP = c.SP - 296;
      p.WriteU32(c.SP + 264, c.S2);
      c.S2 = c.A0;
      p.WriteU32(c.SP + 292, c.RA);
      p.WriteU32(c.SP + 288, c.FP);
      p.WriteU32(c.SP + 284, c.S7);
      p.WriteU32(c.SP + 280, c.S6);
      p.WriteU32(c.SP + 276, c.S5);
      p.WriteU32(c.SP + 272, c.S4);
      p.WriteU32(c.SP + 268, c.S3);
      p.WriteU32(c.SP + 260, c.S1);
      p.WriteU32(c.SP + 256, c.S0);
      // Prints the current step with FntPrint. A0 is a fixed format string address and A1 is the
      // step.
      c.A1 = p.ReadU16(c.S2 + 44);
      c.A0 = 2149187584u;
      c.A0 = c.A0 - 12108;
      c.RA = 2149259132u;
      SoTN_main.FntPrint(c, m);
      // Steps 0 to 7 pick a target from a jump table of eight words, indexed by step*4. For
      // example, step 3 reads the word at table base + 12. A step of 8 or more skips all step
      // logic and goes straight to the drawing tail.
      c.V1 = p.ReadU16(c.S2 + 44);
      c.V0 = c.V1 < 8 ? 1U : 0U;
      if (c.V0 == 0)
      {
         c.V0 = c.V1 << 2;
         goto L_801B1C8C;
      }
      c.V0 = c.V1 << 2;
      c.At = 2149187584u;
      c.At = c.At + c.V0;
      c.V0 = p.ReadU32(c.At - 12092);
      switch (c.V0) {
         case 2149259176u: goto L_801B17A8;
         case 2149259772u: goto L_801B19FC;
         case 2149259828u: goto L_801B1A34;
         case 2149259884u: goto L_801B1A6C;
         case 2149259920u: goto L_801B1A90;
         case 2149260076u: goto L_801B1B2C;
         case 2149260232u: goto L_801B1BC8;
         case 2149260296u: goto L_801B1C08;
         // A table entry that matches none of the eight known targets is called through the
         // dispatcher, and the method returns at once.
         default: Dispatcher.Call(c, m, c.V0); return;
      }
L_801B17A8:
      c.A0 = 2149056512u;
      c.A0 = c.A0 + 1272;
      c.RA = 2149259192u;
      RBO6_InitializeEntity(c, m);
      c.A0 = 4u;
      c.V0 = 128u;
      p.WriteU16(c.S2 + 36, (ushort)c.V0);
      c.V0 = p.ReadU32(c.S2 + 52);
      c.V1 = 65536u;
      c.V0 = c.V0 | c.V1;
      c.V1 = 2147942400u;
      c.V1 = c.V1 + 12448;
      p.WriteU32(c.S2 + 52, c.V0);
      c.V0 = p.ReadU32(c.V1);
      c.A1 = 46u;
      c.V0 = c.V0 & 65534;
      p.WriteU32(c.V1, c.V0);
      c.V1 = 2147942400u;
      c.V1 = c.V1 + 12532;
      c.V0 = p.ReadU32(c.V1);
      c.A2 = 2147745792u;
      c.A2 = p.ReadU32(c.A2 - 14408);
      c.V0 = c.V0 & 65534;
      p.WriteU32(c.V1, c.V0);
      // Calls the function pointer stored at a global with A0 = 4 and A1 = 46. The low 16 bits of
      // the result, sign-extended, become the record index in S0. A result of -1 resets the step
      // to 0 and returns without drawing.
      c.RA = 2149259276u;
      Dispatcher.Call(c, m, c.A2);
      c.V0 = c.V0 << 16;
      c.S0 = (uint)((int)c.V0 >> 16);
      c.V0 = uint.MaxValue;
      if (c.S0 == c.V0)
      {
         c.V0 = c.S0 << 1;
         p.WriteU16(c.S2 + 44, (ushort)0);
         goto L_Return;
      }
      // Scales the index by 52 using shifts and adds: ((S0*3)*4 + S0)*4. For index 2 the steps
      // give 6, 24, 26 and 104, so S1 points 104 bytes past the record array base. The drawing
      // tail repeats this from entity+100.
      c.V0 = c.S0 << 1;
      c.V0 = c.V0 + c.S0;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.S0;
      c.V0 = c.V0 << 2;
      c.V1 = 2148007936u;
      c.V1 = c.V1 + 28652;
      c.S1 = c.V0 + c.V1;
      // Stores the index at entity+100 and sets bit 23 of entity+52. The failure path below clears
      // exactly this bit with the mask 4286513152|65535.
      c.V0 = p.ReadU32(c.S2 + 52);
      c.V1 = 8388608u;
      p.WriteU32(c.S2 + 100, c.S0);
      c.V0 = c.V0 | c.V1;
      p.WriteU32(c.S2 + 52, c.V0);
      // Passes the record to another global function pointer, and a zero result takes the failure
      // path. Otherwise the record's first node gets byte +7 = 7 and +50 = 8, and the same pointer
      // is called on the next node. Success then depends on that next node pointer being non-null.
      c.V0 = 2147745792u;
      c.V0 = p.ReadU32(c.V0 - 14340);
      c.A0 = c.S1;
      c.RA = 2149259372u;
      Dispatcher.Call(c, m, c.V0);
      if (c.V0 == 0)
      {
         c.S4 = 7u;
      }
      else
      {
         c.S4 = 7u;
         c.S3 = 8u;
         p.WriteU8(c.S1 + 7, (byte)c.S4);
         p.WriteU16(c.S1 + 50, (ushort)c.S3);
         c.S1 = p.ReadU32(c.S1);
         c.V0 = 2147745792u;
         c.V0 = p.ReadU32(c.V0 - 14340);
         c.A0 = c.S1;
         c.RA = 2149259416u;
         Dispatcher.Call(c, m, c.V0);
         if (c.S1 != 0)
         {
            c.S6 = 0u;
            goto L_801B1850;
         }
         c.S6 = 0u;
      }
      // Failure path: hands the index to a third global function pointer, clears bit 23 of
      // entity+52, resets the step to 0 and returns without drawing.
      c.V0 = 2147745792u;
      c.V0 = p.ReadU32(c.V0 - 14412);
      c.A0 = c.S0;
      c.RA = 2149259444u;
      Dispatcher.Call(c, m, c.V0);
      c.V1 = 4286513152u;
      c.V0 = p.ReadU32(c.S2 + 52);
      c.V1 = c.V1 | 65535;
      p.WriteU16(c.S2 + 44, (ushort)0);
      c.V0 = c.V0 & c.V1;
      p.WriteU32(c.S2 + 52, c.V0);
      goto L_Return;
L_801B1850:
      c.T4 = 5u;
      c.T3 = 276u;
      c.T2 = 404u;
      c.T1 = 192u;
      c.T0 = 13u;
      c.A3 = 144u;
      c.V1 = 96u;
      c.A2 = 240u;
      c.A1 = 128u;
      p.WriteU8(c.S1 + 7, (byte)c.S4);
      p.WriteU16(c.S1 + 50, (ushort)c.S3);
      c.S1 = p.ReadU32(c.S1);
      c.A0 = 8u;
      p.WriteU32(c.S2 + 124, c.S1);
      // Walks exactly 20 links from that head. S6 runs from 1 to 20 because the bound is tested
      // before the increment. The link reached afterwards becomes the strip list head at
      // entity+128.
      c.S6 = c.S6 + 1;
      while (true)
      {
         ZalriVel.Runtime.Interrupts.Poll(c, m);
         c.V0 = (int)c.S6 < 20 ? 1U : 0U;
         p.WriteU8(c.S1 + 7, (byte)c.T4);
         p.WriteU16(c.S1 + 26, (ushort)c.T3);
         p.WriteU16(c.S1 + 14, (ushort)c.T2);
         p.WriteU8(c.S1 + 12, (byte)c.T1);
         p.WriteU8(c.S1 + 13, (byte)c.T0);
         p.WriteU8(c.S1 + 24, (byte)c.A3);
         p.WriteU8(c.S1 + 25, (byte)c.V1);
         p.WriteU8(c.S1 + 36, (byte)c.A2);
         p.WriteU8(c.S1 + 37, (byte)c.V1);
         p.WriteU16(c.S1 + 38, (ushort)c.A1);
         p.WriteU16(c.S1 + 50, (ushort)c.A0);
         c.S1 = p.ReadU32(c.S1);
         if (c.V0 == 0) break;
         c.S6 = c.S6 + 1;
      }
      c.S6 = c.S6 + 1;
      c.S6 = c.S6 - 1;
      // Every node of the strip list gets +38 = 128 and +50 = 8. An empty list just leaves
      // entity+128 null.
      if (c.S1 == 0)
      {
         p.WriteU32(c.S2 + 128, c.S1);
      }
      else
      {
         p.WriteU32(c.S2 + 128, c.S1);
         c.V1 = 128u;
         c.V0 = 8u;
         do
         {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            p.WriteU16(c.S1 + 38, (ushort)c.V1);
            p.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.S1 = p.ReadU32(c.S1);
         } while (c.S1 != 0);
      }
      // Copies the halfword at +6 of each of four 8-byte table entries into entity+132..+138, with
      // SP+152 as the table cursor. These are the four phases the strip effect later advances by
      // 56.
      c.FP = c.S2 + 132;
      c.T8 = 2149056512u;
      c.T8 = c.T8 + 5260;
      p.WriteU32(c.SP + 152, c.T8);
      c.S6 = 0u;
      while (true)
      {
         ZalriVel.Runtime.Interrupts.Poll(c, m);
         c.T9 = p.ReadU32(c.SP + 152);
         c.S6 = c.S6 + 1;
         c.V0 = p.ReadU16(c.T9 + 6);
         c.T9 = c.T9 + 8;
         p.WriteU32(c.SP + 152, c.T9);
         p.WriteU16(c.FP, (ushort)c.V0);
         c.V0 = (int)c.S6 < 4 ? 1U : 0U;
         if (c.V0 == 0) break;
         c.FP = c.FP + 2;
      }
      c.FP = c.FP + 2;
      // Seeds state for later steps and the tail. It sets entity+26 = 256 and sets the three
      // global phases at +16188/+16192/+16196 to 256, 512 and 1792. It sets the speeds entity+164
      // = 4, +166 = 8 and +30 = 2, and zeroes both the global counter at +16200 and entity+168.
      c.V0 = 256u;
      p.WriteU16(c.S2 + 26, (ushort)c.V0);
      c.At = 2149253120u;
      p.WriteU16(c.At + 16188, (ushort)c.V0);
      c.V0 = 512u;
      c.At = 2149253120u;
      p.WriteU16(c.At + 16192, (ushort)c.V0);
      c.V0 = 1792u;
      c.At = 2149253120u;
      p.WriteU16(c.At + 16196, (ushort)c.V0);
      c.V0 = 4u;
      p.WriteU16(c.S2 + 164, (ushort)c.V0);
      c.V0 = 8u;
      p.WriteU16(c.S2 + 166, (ushort)c.V0);
      c.V0 = 2u;
      c.At = 2149253120u;
      p.WriteU32(c.At + 16200, 0);
      p.WriteU16(c.S2 + 30, (ushort)c.V0);
      p.WriteU32(c.S2 + 168, 0);
      goto L_801B1C8C;
// Step 1 waits until the bit with value 32 of a global word is set. It then raises the global flag
// at +5252, sets the counter at +16200 to 16 and advances the step through L_801B1BE8.
L_801B19FC:
      c.V0 = 2149253120u;
      c.V0 = p.ReadU32(c.V0 + 16380);
      c.V0 = c.V0 & 32;
      if (c.V0 == 0)
      {
         c.V0 = 1u;
         goto L_801B1C8C;
      }
      c.V0 = 1u;
      c.At = 2149056512u;
      p.WriteU32(c.At + 5252, c.V0);
      c.V0 = p.ReadU16(c.S2 + 44);
      c.V1 = 16u;
      c.At = 2149253120u;
      p.WriteU32(c.At + 16200, c.V1);
      c.V0 = c.V0 + 1;
      goto L_801B1BE8;
// Step 2 increments the counter at +16200 on each call. When it reaches 129 it is clamped back to
// 128 and the step advances. Starting from 16, that takes 113 calls.
L_801B1A34:
      c.V0 = 2149253120u;
      c.V0 = p.ReadU32(c.V0 + 16200);
      c.V0 = c.V0 + 1;
      c.At = 2149253120u;
      p.WriteU32(c.At + 16200, c.V0);
      c.V0 = (int)c.V0 < 129 ? 1U : 0U;
      if (c.V0 != 0)
      {
         c.V1 = 128u;
         goto L_801B1C8C;
      }
      c.V1 = 128u;
      c.V0 = p.ReadU16(c.S2 + 44);
      c.At = 2149253120u;
      p.WriteU32(c.At + 16200, c.V1);
      c.V0 = c.V0 + 1;
      goto L_801B1BE8;
// Step 3 waits for the bit with value 2 in the global word at +1764. Bit 0 of the same word later
// gates the strip effect.
L_801B1A6C:
      c.V0 = 2149056512u;
      c.V0 = p.ReadU32(c.V0 + 1764);
      c.V0 = c.V0 & 2;
      if (c.V0 == 0) goto L_801B1C8C;
      c.V0 = p.ReadU16(c.S2 + 44);
      c.V0 = c.V0 + 1;
      goto L_801B1BE8;
// Step 4 adds 2 to entity+164 and +166 while they are below 24, and 2 to entity+30 while it is
// below 512, so 4, 8 and 2 stop at 24, 24 and 512. Entity+168 grows by 80 per call. Once it
// exceeds 4608 (58 calls from 0, since 57*80 = 4560), the code raises the global flag at +5256,
// puts a countdown of 64 in entity+160, calls a fixed routine with A0 = 49 and advances the step.
L_801B1A90:
      c.V0 = (uint)(short)p.ReadU16(c.S2 + 164);
      c.V1 = c.V0;
      c.V0 = (int)c.V0 < 24 ? 1U : 0U;
      if (c.V0 == 0)
      {
         c.V0 = c.V1 + 2;
      }
      else
      {
         c.V0 = c.V1 + 2;
         p.WriteU16(c.S2 + 164, (ushort)c.V0);
      }
      c.V0 = (uint)(short)p.ReadU16(c.S2 + 166);
      c.V1 = c.V0;
      c.V0 = (int)c.V0 < 24 ? 1U : 0U;
      if (c.V0 == 0)
      {
         c.V0 = c.V1 + 2;
      }
      else
      {
         c.V0 = c.V1 + 2;
         p.WriteU16(c.S2 + 166, (ushort)c.V0);
      }
      c.V0 = (uint)(short)p.ReadU16(c.S2 + 30);
      c.V1 = c.V0;
      c.V0 = (int)c.V0 < 512 ? 1U : 0U;
      if (c.V0 == 0)
      {
         c.V0 = c.V1 + 2;
      }
      else
      {
         c.V0 = c.V1 + 2;
         p.WriteU16(c.S2 + 30, (ushort)c.V0);
      }
      c.V0 = p.ReadU32(c.S2 + 168);
      c.V0 = c.V0 + 80;
      p.WriteU32(c.S2 + 168, c.V0);
      c.V0 = (int)c.V0 < 4609 ? 1U : 0U;
      if (c.V0 != 0)
      {
         c.A0 = 49u;
         goto L_801B1C8C;
      }
      c.A0 = 49u;
      c.A1 = 2148007936u;
      c.A1 = c.A1 - 22372;
      c.V0 = 1u;
      c.At = 2149056512u;
      p.WriteU32(c.At + 5256, c.V0);
      c.V0 = 64u;
      p.WriteU16(c.S2 + 160, (ushort)c.V0);
      c.RA = 2149260064u;
      Dispatcher.Call(c, m, 2149219124u);
      c.V0 = p.ReadU16(c.S2 + 44);
      c.V0 = c.V0 + 1;
      goto L_801B1BE8;
// Step 5 adds 2 to the counter at +16200 while it is below 160. Speeds of 17 or more drop:
// entity+164 and +166 by 6 (24 becomes 18, then 12, then stops) and entity+30 by 12. The step
// advances when the low 16 bits of the entity+160 countdown reach zero.
L_801B1B2C:
      c.V1 = 2149253120u;
      c.V1 = p.ReadU32(c.V1 + 16200);
      c.V0 = (int)c.V1 < 160 ? 1U : 0U;
      if (c.V0 == 0)
      {
         c.V0 = c.V1 + 2;
      }
      else
      {
         c.V0 = c.V1 + 2;
         c.At = 2149253120u;
         p.WriteU32(c.At + 16200, c.V0);
      }
      c.V0 = (uint)(short)p.ReadU16(c.S2 + 164);
      c.V1 = c.V0;
      c.V0 = (int)c.V0 < 17 ? 1U : 0U;
      if (c.V0 != 0)
      {
         c.V0 = c.V1 - 6;
      }
      else
      {
         c.V0 = c.V1 - 6;
         p.WriteU16(c.S2 + 164, (ushort)c.V0);
      }
      c.V0 = (uint)(short)p.ReadU16(c.S2 + 166);
      c.V1 = c.V0;
      c.V0 = (int)c.V0 < 17 ? 1U : 0U;
      if (c.V0 != 0)
      {
         c.V0 = c.V1 - 6;
      }
      else
      {
         c.V0 = c.V1 - 6;
         p.WriteU16(c.S2 + 166, (ushort)c.V0);
      }
      c.V0 = (uint)(short)p.ReadU16(c.S2 + 30);
      c.V1 = c.V0;
      c.V0 = (int)c.V0 < 17 ? 1U : 0U;
      if (c.V0 != 0)
      {
         c.V0 = c.V1 - 12;
      }
      else
      {
         c.V0 = c.V1 - 12;
         p.WriteU16(c.S2 + 30, (ushort)c.V0);
      }
      c.V0 = p.ReadU16(c.S2 + 160);
      c.V0 = c.V0 - 1;
      p.WriteU16(c.S2 + 160, (ushort)c.V0);
      c.V0 = c.V0 << 16;
      if (c.V0 != 0) goto L_801B1C8C;
      c.V0 = p.ReadU16(c.S2 + 44);
      c.V0 = c.V0 + 1;
      goto L_801B1BE8;
// Step 6 lowers the counter at +16200 by 10 per call. Once it falls below 16 it is set to 0,
// entity+160 gets a countdown of 96 and the step advances. For example, 160 falls to 10 on the
// 15th call.
L_801B1BC8:
      c.V0 = 2149253120u;
      c.V0 = p.ReadU32(c.V0 + 16200);
      c.V0 = c.V0 - 10;
      c.At = 2149253120u;
      p.WriteU32(c.At + 16200, c.V0);
      c.V0 = (int)c.V0 < 16 ? 1U : 0U;
      if (c.V0 == 0)
      {
         c.V1 = 96u;
         goto L_801B1C8C;
      }
      c.V1 = 96u;
      c.V0 = p.ReadU16(c.S2 + 44);
      c.At = 2149253120u;
      p.WriteU32(c.At + 16200, 0);
      p.WriteU16(c.S2 + 160, (ushort)c.V1);
      c.V0 = c.V0 + 1;
// Shared step write for steps 1 to 6, where V0 already holds the old step plus one.
L_801B1BE8:
      p.WriteU16(c.S2 + 44, (ushort)c.V0);
      goto L_801B1C8C;
// Step 7 writes 8 to +50 of every triangle node, counts entity+160 down and returns without
// drawing. At zero it calls DestroyEntity_rbo6 on the entity.
L_801B1C08:
      c.S1 = p.ReadU32(c.S2 + 124);
      if (c.S1 == 0)
      {
         c.V0 = 8u;
      }
      else
      {
         c.V0 = 8u;
         do
         {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            p.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.S1 = p.ReadU32(c.S1);
         } while (c.S1 != 0);
      }
      c.V0 = p.ReadU16(c.S2 + 160);
      c.V0 = c.V0 - 1;
      p.WriteU16(c.S2 + 160, (ushort)c.V0);
      c.V0 = c.V0 << 16;
      if (c.V0 != 0) goto L_Return;
      c.A0 = c.S2;
      c.RA = 2149260368u;
      DestroyEntity_rbo6(c, m);
      goto L_Return;
// Drawing tail. Recomputes the record address as base + 52*entity[100]. It then copies 92 bytes
// from 4 bytes into the block a global pointer refers to, onto SP+40. This is five 16-byte moves
// until the source reaches +84, then a final 12 bytes.
L_801B1C8C:
      c.A3 = c.SP + 40;
      c.V1 = p.ReadU32(c.S2 + 100);
      c.A0 = 2147942400u;
      c.A0 = p.ReadU32(c.A0 - 15492);
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V1 = 2148007936u;
      c.V1 = c.V1 + 28652;
      c.S1 = c.V0 + c.V1;
      c.A2 = c.A0 + 4;
      c.T0 = c.A0 + 84;
      while (true)
      {
         ZalriVel.Runtime.Interrupts.Poll(c, m);
         c.V0 = p.ReadU32(c.A2);
         c.V1 = p.ReadU32(c.A2 + 4);
         c.A0 = p.ReadU32(c.A2 + 8);
         c.A1 = p.ReadU32(c.A2 + 12);
         p.WriteU32(c.A3, c.V0);
         p.WriteU32(c.A3 + 4, c.V1);
         p.WriteU32(c.A3 + 8, c.A0);
         p.WriteU32(c.A3 + 12, c.A1);
         c.A2 = c.A2 + 16;
         if (c.A2 == c.T0) break;
         c.A3 = c.A3 + 16;
      }
      c.A3 = c.A3 + 16;
      c.V0 = p.ReadU32(c.A2);
      c.V1 = p.ReadU32(c.A2 + 4);
      c.A0 = p.ReadU32(c.A2 + 8);
      p.WriteU32(c.A3, c.V0);
      p.WriteU32(c.A3 + 4, c.V1);
      p.WriteU32(c.A3 + 8, c.A0);
      // Patches the copied block before SetDrawEnv uses it. Byte +24 becomes 1 and bytes +25..+27
      // become 0. The unaligned word copies put the rectangle built at SP+32 (384, 256, 127, 128)
      // into its first 8 bytes, and the next two halfwords become 384 and 256.
      c.V0 = 1u;
      c.A0 = 384u;
      c.V1 = 256u;
      p.WriteU8(c.SP + 64, (byte)c.V0);
      c.V0 = 127u;
      p.WriteU16(c.SP + 36, (ushort)c.V0);
      c.V0 = 128u;
      p.WriteU8(c.SP + 65, 0);
      p.WriteU8(c.SP + 66, 0);
      p.WriteU8(c.SP + 67, 0);
      p.WriteU16(c.SP + 32, (ushort)c.A0);
      p.WriteU16(c.SP + 34, (ushort)c.V1);
      p.WriteU16(c.SP + 38, (ushort)c.V0);
      c.V0 = p.ReadWordLeft(c.V0, c.SP + 35);
      c.V0 = p.ReadWordRight(c.V0, c.SP + 32);
      c.A1 = p.ReadWordLeft(c.A1, c.SP + 39);
      c.A1 = p.ReadWordRight(c.A1, c.SP + 36);
      p.WriteWordLeft(c.SP + 43, c.V0);
      p.WriteWordRight(c.SP + 40, c.V0);
      p.WriteWordLeft(c.SP + 47, c.A1);
      p.WriteWordRight(c.SP + 44, c.A1);
      p.WriteU16(c.SP + 48, (ushort)c.A0);
      p.WriteU16(c.SP + 50, (ushort)c.V1);
      // SetDrawEnv writes into the primitive whose pointer is stored at record+16, using the block
      // at SP+40.
      c.A0 = p.ReadU32(c.S1 + 16);
      c.A1 = c.SP + 40;
      c.RA = 2149260604u;
      SoTN_main.SetDrawEnv(c, m);
      // The record node gets +38 = 39 and +50 = 0, and the next node gets +38 = 41 and +50 = 2048.
      // S6 takes the low two bits of the global word the strip loop also tests, and only values 0
      // to 2 can lead to a spawn.
      c.V0 = 39u;
      p.WriteU16(c.S1 + 38, (ushort)c.V0);
      c.V0 = 2147745792u;
      c.V0 = p.ReadU32(c.V0 - 13928);
      p.WriteU16(c.S1 + 50, (ushort)0);
      c.S1 = p.ReadU32(c.S1);
      c.S6 = c.V0 & 3;
      c.V0 = 41u;
      p.WriteU16(c.S1 + 38, (ushort)c.V0);
      c.V0 = 2048u;
      p.WriteU16(c.S1 + 50, (ushort)c.V0);
      c.V0 = (int)c.S6 < 3 ? 1U : 0U;
      // When the low two bits of rand() are non-zero (three chances in four), a child is allocated
      // from a fixed descriptor. Its data comes from the 6-byte entry S6 of a fixed table; for
      // example, S6 = 2 selects offset 12.
      if (c.V0 != 0)
      {
         c.RA = 2149260668u;
         SoTN_main.rand(c, m);
         c.V0 = c.V0 & 3;
         if (c.V0 == 0)
         {
            c.V0 = c.S6 << 1;
         }
         else
         {
            c.V0 = c.S6 << 1;
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 16168;
            c.A1 = c.A0 + 5076;
            c.V0 = c.V0 + c.S6;
            c.V0 = c.V0 << 1;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 5676;
            c.S1 = c.V0 + c.V1;
            c.RA = 2149260716u;
            // A null result from RBO6_AllocEntity skips the rest of the child setup.
            RBO6_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
               c.A0 = 48u;
            }
            else
            {
               c.A0 = 48u;
               c.A1 = c.S0;
               c.RA = 2149260736u;
               // The child goes to the same fixed routine that step 4 calls, here with A0 = 48,
               // and then gets +36 = 40.
               Dispatcher.Call(c, m, 2149219124u);
               c.V0 = 40u;
               p.WriteU16(c.S0 + 36, (ushort)c.V0);
               c.V0 = p.ReadU16(c.S1 + 4);
               // The child's +30 becomes the entry's third halfword minus 128 plus the result of
               // the call at the fixed address. Once step 4 has raised the flag at +5256, it is
               // minus 256 plus twice that result.
               c.V1 = 2149056512u;
               c.V1 = p.ReadU32(c.V1 + 5256);
               if (c.V1 == 0)
               {
                  p.WriteU16(c.S0 + 30, (ushort)c.V0);
                  c.RA = 2149260800u;
                  Dispatcher.Call(c, m, 2149209276u);
                  c.V1 = p.ReadU16(c.S0 + 30);
                  c.V1 = c.V1 - 128;
               }
               else
               {
                  p.WriteU16(c.S0 + 30, (ushort)c.V0);
                  c.RA = 2149260776u;
                  Dispatcher.Call(c, m, 2149209276u);
                  c.V1 = p.ReadU16(c.S0 + 30);
                  c.V0 = c.V0 << 1;
                  c.V1 = c.V1 - 256;
               }
               c.V1 = c.V1 + c.V0;
               p.WriteU16(c.S0 + 30, (ushort)c.V1);
               // The entry's first and second halfwords go to the child's +2 and +6.
               c.V0 = p.ReadU16(c.S1);
               p.WriteU16(c.S0 + 2, (ushort)c.V0);
               c.V0 = p.ReadU16(c.S1 + 2);
               p.WriteU16(c.S0 + 6, (ushort)c.V0);
            }
         }
      }
      // Advances the global angles at +16180, +16182 and +16184 by the speeds at entity+164, +166
      // and +30. The phases at +16188, +16192 and +16196 advance by 2, 4 and 3, or by 10, 20 and
      // 15 once entity+168 is non-zero. The non-zero branch rewrites the phases using the old
      // values still held in A2, A1 and A0.
      c.S1 = 2149253120u;
      c.S1 = c.S1 + 16180;
      c.V0 = p.ReadU16(c.S1);
      c.V1 = p.ReadU16(c.S2 + 164);
      c.A2 = 2149253120u;
      c.A2 = p.ReadU16(c.A2 + 16188);
      c.V0 = c.V0 + c.V1;
      p.WriteU16(c.S1, (ushort)c.V0);
      c.V1 = 2149253120u;
      c.V1 = p.ReadU16(c.V1 + 16182);
      c.A0 = p.ReadU16(c.S2 + 166);
      c.A1 = 2149253120u;
      c.A1 = p.ReadU16(c.A1 + 16192);
      c.V1 = c.V1 + c.A0;
      c.At = 2149253120u;
      p.WriteU16(c.At + 16182, (ushort)c.V1);
      c.V1 = 2149253120u;
      c.V1 = p.ReadU16(c.V1 + 16184);
      c.A0 = p.ReadU16(c.S2 + 30);
      c.V0 = c.A2 + 2;
      c.At = 2149253120u;
      p.WriteU16(c.At + 16188, (ushort)c.V0);
      c.V1 = c.V1 + c.A0;
      c.A0 = 2149253120u;
      c.A0 = p.ReadU16(c.A0 + 16196);
      c.V0 = c.A1 + 4;
      c.At = 2149253120u;
      p.WriteU16(c.At + 16192, (ushort)c.V0);
      c.At = 2149253120u;
      p.WriteU16(c.At + 16184, (ushort)c.V1);
      c.V1 = p.ReadU32(c.S2 + 168);
      c.V0 = c.A0 + 3;
      c.At = 2149253120u;
      p.WriteU16(c.At + 16196, (ushort)c.V0);
      if (c.V1 == 0)
      {
         c.S3 = 528482304u;
      }
      else
      {
         c.S3 = 528482304u;
         c.V0 = c.A2 + 10;
         c.At = 2149253120u;
         p.WriteU16(c.At + 16188, (ushort)c.V0);
         c.V0 = c.A1 + 20;
         c.At = 2149253120u;
         p.WriteU16(c.At + 16192, (ushort)c.V0);
         c.V0 = c.A0 + 15;
         c.At = 2149253120u;
         p.WriteU16(c.At + 16196, (ushort)c.V0);
      }
      // Builds the colour word at work area +172..+175, with code byte +175 = 5. Each channel is
      // the first byte of the counter at +16200 plus (counter/2 × trig) >> 12. The trig values are
      // rcos of the first phase, rsin of the second and rcos of the third, and each result is
      // truncated to a byte. For example, half 64 times rcos(0) = 4096 adds 64.
      c.S3 = c.S3 | 172;
      c.A0 = 2149253120u;
      c.A0 = (uint)(short)p.ReadU16(c.A0 + 16188);
      c.V0 = 128u;
      c.At = 528482304u;
      p.WriteU8(c.At + 174, (byte)c.V0);
      c.At = 528482304u;
      p.WriteU8(c.At + 173, (byte)c.V0);
      p.WriteU8(c.S3, (byte)c.V0);
      c.RA = 2149261064u;
      SoTN_main.rcos(c, m);
      // Halving rounds toward zero because the sign bit is added before the arithmetic shift, so
      // -3 becomes -1 rather than -2. The signed product is split into LO and HI, and only LO
      // shifted right by 12 is used.
      c.V1 = 2149253120u;
      c.V1 = p.ReadU32(c.V1 + 16200);
      c.A0 = c.V1 >> 31;
      c.V1 = c.V1 + c.A0;
      c.V1 = (uint)((int)c.V1 >> 1);
      long productX = (long)(int)c.V1 * (long)(int)c.V0;
      c.LO = (uint)productX; c.HI = (uint)(productX >> 32);
      c.S0 = 2149253120u;
      c.S0 = c.S0 + 16200;
      c.A0 = 2149253120u;
      c.A0 = (uint)(short)p.ReadU16(c.A0 + 16192);
      c.V1 = p.ReadU8(c.S0);
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V1 = c.V1 + c.V0;
      p.WriteU8(c.S3, (byte)c.V1);
      c.RA = 2149261132u;
      SoTN_main.rsin(c, m);
      c.V1 = 2149253120u;
      c.V1 = p.ReadU32(c.V1 + 16200);
      c.A0 = c.V1 >> 31;
      c.V1 = c.V1 + c.A0;
      c.V1 = (uint)((int)c.V1 >> 1);
      long productY = (long)(int)c.V1 * (long)(int)c.V0;
      c.LO = (uint)productY; c.HI = (uint)(productY >> 32);
      c.A0 = 2149253120u;
      c.A0 = (uint)(short)p.ReadU16(c.A0 + 16196);
      c.V1 = p.ReadU8(c.S0);
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V1 = c.V1 + c.V0;
      c.At = 528482304u;
      p.WriteU8(c.At + 173, (byte)c.V1);
      c.RA = 2149261200u;
      SoTN_main.rcos(c, m);
      c.V1 = 2149253120u;
      c.V1 = p.ReadU32(c.V1 + 16200);
      c.A0 = c.V1 >> 31;
      c.V1 = c.V1 + c.A0;
      c.V1 = (uint)((int)c.V1 >> 1);
      long productZ = (long)(int)c.V1 * (long)(int)c.V0;
      c.LO = (uint)productZ; c.HI = (uint)(productZ >> 32);
      c.T7 = 528482304u;
      p.WriteU32(c.SP + 144, c.T7);
      c.V0 = 5u;
      c.At = 528482304u;
      p.WriteU8(c.At + 175, (byte)c.V0);
      c.V1 = p.ReadU8(c.S0);
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V1 = c.V1 + c.V0;
      c.At = 528482304u;
      p.WriteU8(c.At + 174, (byte)c.V1);
      // Sets the GTE projection distance to 1536, the screen offset to (128, 128), the far colour
      // to 0,0,0 and the fog range to 512..1536 before the triangle pass.
      c.A0 = 1536u;
      c.RA = 2149261280u;
      SoTN_main.SetGeomScreen(c, m);
      c.A0 = 128u;
      c.A1 = 128u;
      c.RA = 2149261292u;
      SoTN_main.SetGeomOffset(c, m);
      c.A0 = 0;
      c.A1 = 0;
      c.A2 = 0;
      c.RA = 2149261308u;
      SoTN_main.SetFarColor(c, m);
      c.A0 = 512u;
      c.A1 = 1536u;
      c.RA = 2149261320u;
      SoTN_main.SetFogNear(c, m);
      // Copies the three global angles (8 bytes from +16180) to work area +64. RotMatrix builds
      // the matrix at the work area start, and SetRotMatrix loads it.
      c.A1 = 528482304u;
      c.A1 = c.A1 | 64;
      c.V0 = p.ReadWordLeft(c.V0, c.S1 + 3);
      c.V0 = p.ReadWordRight(c.V0, c.S1);
      c.V1 = p.ReadWordLeft(c.V1, c.S1 + 7);
      c.V1 = p.ReadWordRight(c.V1, c.S1 + 4);
      p.WriteWordLeft(c.A1 + 3, c.V0);
      p.WriteWordRight(c.A1, c.V0);
      p.WriteWordLeft(c.A1 + 7, c.V1);
      p.WriteWordRight(c.A1 + 4, c.V1);
      c.A0 = 528482304u;
      c.A0 = c.A0 | 64;
      c.A1 = 528482304u;
      c.RA = 2149261376u;
      SoTN_main.RotMatrix(c, m);
      c.A0 = 528482304u;
      c.RA = 2149261384u;
      SoTN_main.SetRotMatrix(c, m);
      // The translation (0, 0, entity[168] - 24) goes to GTE control registers 5 to 7 and is
      // mirrored at SP+16..+24. T1 keeps that depth shifted right by 2, so entity+168 = 0 gives z
      // = -24 and T1 = -6.
      c.V0 = 4294967272u;
      c.T9 = 0;
      c.T8 = p.ReadU32(c.SP + 144);
      c.T7 = 0;
      p.WriteU32(c.SP + 16, 0);
      p.WriteU32(c.SP + 20, 0);
      p.WriteU32(c.SP + 24, c.V0);
      c.V0 = p.ReadU32(c.S2 + 168);
      c.T8 = c.T8 | 144;
      c.V0 = c.V0 - 24;
      c.T1 = (uint)((int)c.V0 >> 2);
      p.WriteU32(c.SP + 144, c.T8);
      p.WriteU32(c.SP + 24, c.V0);
      ZalriVel.Runtime.Gte.WriteControl(5, c.T9, 2149261436u);
      ZalriVel.Runtime.Gte.WriteControl(6, c.T7, 2149261440u);
      ZalriVel.Runtime.Gte.WriteControl(7, c.V0, 2149261444u);
      // Triangle pass over the 20 nodes from entity+124. Each 12-byte entry of a fixed table holds
      // three pointers to 8-byte vertices. These are loaded into GTE data registers 0 to 5 and
      // projected with Rtpt, and the three screen positions go to node +8, +20 and +32.
      c.A3 = 2149056512u;
      c.A3 = c.A3 + 5388;
      c.S6 = 0u;
      c.T0 = 8u;
      c.A2 = c.A3 + 8;
      c.S1 = p.ReadU32(c.S2 + 124);
      while (true)
      {
         ZalriVel.Runtime.Interrupts.Poll(c, m);
         c.T8 = p.ReadU32(c.A3);
         c.T9 = p.ReadU32(c.A2 - 4);
         c.T7 = p.ReadU32(c.A2);
         { uint rot_32 = p.ReadU32(c.T8); ZalriVel.Runtime.Gte.Write(0, rot_32); }
         { uint rot_36 = p.ReadU32(c.T8 + 4); ZalriVel.Runtime.Gte.Write(1, rot_36); }
         { uint rot_40 = p.ReadU32(c.T9); ZalriVel.Runtime.Gte.Write(2, rot_40); }
         { uint rot_44 = p.ReadU32(c.T9 + 4); ZalriVel.Runtime.Gte.Write(3, rot_44); }
         { uint rot_48 = p.ReadU32(c.T7); ZalriVel.Runtime.Gte.Write(4, rot_48); }
         { uint rot_52 = p.ReadU32(c.T7 + 4); ZalriVel.Runtime.Gte.Write(5, rot_52); }
         ZalriVel.Runtime.Gte.Rtpt(12, false);
         p.WriteU32(c.S1 + 8, ZalriVel.Runtime.Gte.Read(12));
         p.WriteU32(c.S1 + 20, ZalriVel.Runtime.Gte.Read(13));
         p.WriteU32(c.S1 + 32, ZalriVel.Runtime.Gte.Read(14));
         // The colour word from work area +172 is copied to node +4, +16 and +28. Node +50 is
         // reset to 6 before the visibility tests.
         c.V0 = p.ReadWordLeft(c.V0, c.S3 + 3);
         c.V0 = p.ReadWordRight(c.V0, c.S3);
         p.WriteWordLeft(c.S1 + 7, c.V0);
         p.WriteWordRight(c.S1 + 4, c.V0);
         c.V1 = p.ReadU32(c.S1 + 4);
         c.A0 = p.ReadU32(c.S1 + 4);
         c.V0 = 6u;
         p.WriteU16(c.S1 + 50, (ushort)c.V0);
         p.WriteU32(c.S1 + 16, c.V1);
         p.WriteU32(c.S1 + 28, c.A0);
         // The Nclip result is stored at work area +144. While entity+168 is zero, a positive
         // value sets node +50 to 8.
         ZalriVel.Runtime.Gte.Nclip();
         c.T8 = p.ReadU32(c.SP + 144);
         { uint rot_108 = ZalriVel.Runtime.Gte.Read(24); p.WriteU32(c.T8, rot_108); }
         c.V0 = p.ReadU32(c.S2 + 168);
         if (c.V0 == 0)
         {
            c.V0 = p.ReadU32(c.T8);
            if ((int)c.V0 > 0)
            {
               p.WriteU16(c.S1 + 50, (ushort)c.T0);
            }
         }
         c.A1 = p.ReadU16(c.S1 + 8);
         c.V1 = p.ReadU16(c.S1 + 20);
         c.V0 = p.ReadU16(c.S1 + 32);
         c.A0 = p.ReadU16(c.S1 + 10);
         c.A1 = c.A1 & 256;
         c.V1 = c.V1 & 256;
         c.A1 = c.A1 + c.V1;
         c.V0 = c.V0 & 256;
         c.A1 = c.A1 + c.V0;
         c.A0 = c.A0 & 256;
         c.A1 = (int)c.A1 < 769 ? 1U : 0U;
         c.V1 = p.ReadU16(c.S1 + 22);
         c.V0 = p.ReadU16(c.S1 + 34);
         c.V1 = c.V1 & 256;
         c.A0 = c.A0 + c.V1;
         c.V0 = c.V0 & 256;
         if (c.A1 == 0)
         {
            c.V0 = c.A0 + c.V0;
            p.WriteU16(c.S1 + 50, (ushort)c.T0);
         }
         else
         {
            c.V0 = c.A0 + c.V0;
            c.V0 = (int)c.V0 < 769 ? 1U : 0U;
            if (c.V0 == 0)
            {
               p.WriteU16(c.S1 + 50, (ushort)c.T0);
            }
         }
         // The Avsz3 depth shifted right by 2 replaces the Nclip value. The node's +38 becomes 128
         // - ((depth - T1) >> 2), minus 2 more while entity+168 is zero, clamped to 4..504. For
         // example, depth 100 with T1 = -6 gives 106 >> 2 = 26, so +38 = 128 - 26 - 2 = 100.
         ZalriVel.Runtime.Gte.Avsz3();
         c.T9 = p.ReadU32(c.SP + 144);
         c.T4 = ZalriVel.Runtime.Gte.Read(19);
         c.T4 = (uint)((int)c.T4 >> 2);
         p.WriteU32(c.T9, c.T4);
         c.V0 = 5u;
         c.V1 = 128u;
         p.WriteU8(c.S1 + 7, (byte)c.V0);
         c.V0 = p.ReadU32(c.T9);
         c.A0 = p.ReadU32(c.S2 + 168);
         c.V0 = c.V0 - c.T1;
         c.V0 = (uint)((int)c.V0 >> 2);
         if (c.A0 != 0)
         {
            c.V1 = c.V1 - c.V0;
         }
         else
         {
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 - 2;
         }
         c.V0 = (int)c.V1 < 505 ? 1U : 0U;
         if (c.V0 != 0)
         {
            c.V0 = (int)c.V1 < 4 ? 1U : 0U;
         }
         else
         {
            c.V0 = (int)c.V1 < 4 ? 1U : 0U;
            c.V1 = 504u;
            c.V0 = (int)c.V1 < 4 ? 1U : 0U;
         }
         if (c.V0 == 0)
         {
            c.A2 = c.A2 + 12;
         }
         else
         {
            c.A2 = c.A2 + 12;
            c.V1 = 4u;
         }
         // S6 counts 0 to 19, so exactly 20 nodes and 20 table entries are used, with A3 and A2
         // advancing 12 bytes together.
         c.S6 = c.S6 + 1;
         c.V0 = (int)c.S6 < 20 ? 1U : 0U;
         p.WriteU16(c.S1 + 38, (ushort)c.V1);
         c.S1 = p.ReadU32(c.S1);
         if (c.V0 == 0) break;
         c.A3 = c.A3 + 12;
      }
      c.A3 = c.A3 + 12;
      // The strip effect runs only while the flag at +5252 (set in step 1) is non-zero and bit 0
      // of the word at +1764 is clear. Otherwise every node after the triangles gets +50 = 8 and
      // the method returns.
      c.V0 = 2149056512u;
      c.V0 = p.ReadU32(c.V0 + 5252);
      if (c.V0 != 0)
      {
         c.V0 = 2149056512u;
         c.V0 = p.ReadU32(c.V0 + 1764);
         c.V0 = c.V0 & 1;
         if (c.V0 == 0)
         {
            c.FP = c.S2 + 132;
            goto L_801B2120;
         }
         c.FP = c.S2 + 132;
      }
      if (c.S1 == 0)
      {
         c.V0 = 8u;
         goto L_Return;
      }
      c.V0 = 8u;
      p.WriteU16(c.S1 + 50, (ushort)c.V0);
      while (true)
      {
         ZalriVel.Runtime.Interrupts.Poll(c, m);
         c.S1 = p.ReadU32(c.S1);
         if (c.S1 == 0) break;
         p.WriteU16(c.S1 + 50, (ushort)c.V0);
      }
      goto L_Return;
// Adds 56 to each of the four phases at entity+132. When (new - 1) as 16 bits is below 56, the
// global function pointer is called with A0 = 1556; this means the phase just moved from -55..0 to
// 1..56. A signed phase above 8192 becomes minus its low 12 bits. For example, 8176 becomes 8232
// and wraps to -40. The next call gives 16, and since 15 < 56 the call is made.
L_801B2120:
      c.S6 = 0u;
      c.S0 = 65535u;
      while (true)
      {
         ZalriVel.Runtime.Interrupts.Poll(c, m);
         c.V0 = p.ReadU16(c.FP);
         c.V0 = c.V0 + 56;
         c.V1 = c.V0 + c.S0;
         c.V1 = c.V1 & 65535;
         c.V1 = c.V1 < 56 ? 1U : 0U;
         if (c.V1 == 0)
         {
            p.WriteU16(c.FP, (ushort)c.V0);
         }
         else
         {
            p.WriteU16(c.FP, (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14372);
            c.A0 = 1556u;
            c.RA = 2149261992u;
            Dispatcher.Call(c, m, c.V0);
         }
         c.V0 = (uint)(short)p.ReadU16(c.FP);
         c.V1 = c.V0;
         c.V0 = (int)c.V0 < 8193 ? 1U : 0U;
         if (c.V0 != 0)
         {
            c.S6 = c.S6 + 1;
         }
         else
         {
            c.S6 = c.S6 + 1;
            c.V0 = c.V1 & 4095;
            c.V0 = 0u - c.V0;
            p.WriteU16(c.FP, (ushort)c.V0);
         }
         c.V0 = (int)c.S6 < 4 ? 1U : 0U;
         if (c.V0 == 0) break;
         c.FP = c.FP + 2;
      }
      c.FP = c.FP + 2;
      // Prepares the strip pass. SP+152 walks the 8-byte entries of the table step 0 read. SP+168,
      // +160, +136 and +144 point to work area +64 (angles), +72 (two vertices), +176 (brightness
      // bytes) and +144 (depths). The GTE gets the same screen settings and the translation (0, 0,
      // 1536).
      c.FP = c.S2 + 132;
      c.T7 = 2149056512u;
      c.T7 = c.T7 + 5260;
      c.T8 = 528482304u;
      c.T8 = c.T8 | 64;
      c.T9 = 528482304u;
      c.T9 = c.T9 | 72;
      p.WriteU32(c.SP + 152, c.T7);
      c.T7 = 528482304u;
      c.T7 = c.T7 | 176;
      p.WriteU32(c.SP + 168, c.T8);
      c.T8 = 528482304u;
      c.T8 = c.T8 | 144;
      p.WriteU32(c.SP + 160, c.T9);
      p.WriteU32(c.SP + 136, c.T7);
      p.WriteU32(c.SP + 144, c.T8);
      c.S1 = p.ReadU32(c.S2 + 128);
      c.A0 = 1536u;
      c.RA = 2149262116u;
      SoTN_main.SetGeomScreen(c, m);
      c.A0 = 128u;
      c.A1 = 128u;
      c.RA = 2149262128u;
      SoTN_main.SetGeomOffset(c, m);
      c.S7 = 528482304u;
      c.T9 = 0;
      c.T7 = 0;
      c.T8 = 1536u;
      { uint v_5 = c.T9; ZalriVel.Runtime.Gte.WriteControl(5, v_5, 2149262144u); }
      { uint v_6 = c.T7; ZalriVel.Runtime.Gte.WriteControl(6, v_6, 2149262148u); }
      { uint v_7 = c.T8; ZalriVel.Runtime.Gte.WriteControl(7, v_7, 2149262152u); }
      c.S6 = 0u;
      c.T3 = 192u;
      c.T2 = 208u;
      c.T9 = p.ReadU32(c.SP + 160);
      c.V0 = 4294967284u;
      // The two vertices at work area +72 and +80 are (0, -12, z) and (0, 12, z), and each ring
      // sets their z below.
      p.WriteU16(c.T9, (ushort)0);
      c.At = 528482304u;
      p.WriteU16(c.At + 74, (ushort)c.V0);
      c.V0 = 12u;
      c.At = 528482304u;
      p.WriteU16(c.At + 80, (ushort)0);
      c.At = 528482304u;
      p.WriteU16(c.At + 82, (ushort)c.V0);
      // Outer loop over the four phases. A negative phase skips its segment. S1 does not advance
      // then, so its six nodes are left for the final loop, which sets their +50 to 8.
      while (true)
      {
         ZalriVel.Runtime.Interrupts.Poll(c, m);
         c.V0 = (uint)(short)p.ReadU16(c.FP);
         if ((int)c.V0 < 0)
         {
            c.A2 = c.V0;
         }
         else
         {
            c.A2 = c.V0;
            // Adds the table entry's three angle halfwords to the angles at work area +64.
            // RotMatrix builds a matrix at +32, which is loaded into GTE control registers 16 to
            // 20.
            c.T7 = p.ReadU32(c.SP + 168);
            c.T8 = p.ReadU32(c.SP + 152);
            c.V0 = p.ReadU16(c.T7);
            c.V1 = p.ReadU16(c.T8);
            c.S0 = c.S7 + 32;
            c.V0 = c.V0 + c.V1;
            p.WriteU16(c.T7, (ushort)c.V0);
            c.V0 = p.ReadU16(c.T7 + 2);
            c.V1 = p.ReadU16(c.T8 + 2);
            c.A0 = p.ReadU32(c.SP + 168);
            c.V0 = c.V0 + c.V1;
            p.WriteU16(c.T7 + 2, (ushort)c.V0);
            c.V0 = p.ReadU16(c.T7 + 4);
            c.V1 = p.ReadU16(c.T8 + 4);
            c.A1 = c.S0;
            c.V0 = c.V0 + c.V1;
            p.WriteU16(c.T7 + 4, (ushort)c.V0);
            // A2, T2, T3 and later T1 are spilled to SP+240..+252 around each library call and
            // reloaded afterwards, because calls do not preserve those registers.
            p.WriteU32(c.SP + 240, c.A2);
            p.WriteU32(c.SP + 248, c.T2);
            p.WriteU32(c.SP + 252, c.T3);
            c.RA = 2149262308u;
            SoTN_main.RotMatrix(c, m);
            c.T4 = p.ReadU32(c.S0);
            c.T5 = p.ReadU32(c.S0 + 4);
            ZalriVel.Runtime.Gte.WriteControl(16, c.T4);
            ZalriVel.Runtime.Gte.WriteControl(17, c.T5);
            c.T4 = p.ReadU32(c.S0 + 8);
            c.T5 = p.ReadU32(c.S0 + 12);
            c.T6 = p.ReadU32(c.S0 + 16);
            ZalriVel.Runtime.Gte.WriteControl(18, c.T4);
            ZalriVel.Runtime.Gte.WriteControl(19, c.T5);
            ZalriVel.Runtime.Gte.WriteControl(20, c.T6);
            // S0 counts consecutive rings with a negative angle. S2, no longer the entity pointer,
            // walks the brightness bytes at work area +176.
            c.S0 = 0u;
            c.T1 = 528482304u;
            c.T1 = c.T1 | 88;
            c.S4 = 0u;
            c.S2 = p.ReadU32(c.SP + 136);
            c.T3 = p.ReadU32(c.SP + 252);
            c.T2 = p.ReadU32(c.SP + 248);
            c.A2 = p.ReadU32(c.SP + 240);
            while (true)
            {
               ZalriVel.Runtime.Interrupts.Poll(c, m);
               // Inner loop over 7 rings. The radius is S5 = 144 - S3*120/6144, where S3 is the
               // sign-extended angle. The division multiplies by 715827883, keeps HI shifted right
               // by 10 and subtracts the sign bit so it truncates toward zero. The radius is
               // floored at 24: S3 = 4096 gives 80 and S5 = 64, while S3 = 8192 gives 160 and S5 =
               // 24.
               c.V1 = 715784192u;
               c.V1 = c.V1 | 43691;
               c.V0 = c.A2 << 16;
               c.S3 = (uint)((int)c.V0 >> 16);
               c.V0 = c.S3 << 4;
               c.V0 = c.V0 - c.S3;
               c.V0 = c.V0 << 3;
               long quotient = (long)(int)c.V0 * (long)(int)c.V1;
               c.LO = (uint)quotient; c.HI = (uint)(quotient >> 32);
               c.V0 = (uint)((int)c.V0 >> 31);
               c.V1 = c.HI;
               c.V1 = (uint)((int)c.V1 >> 10);
               c.V1 = c.V1 - c.V0;
               c.V0 = 144u;
               c.V0 = c.V0 - c.V1;
               c.S5 = c.V0;
               c.V0 = c.V0 << 16;
               c.V0 = (uint)((int)c.V0 >> 16);
               c.V0 = (int)c.V0 < 24 ? 1U : 0U;
               if (c.V0 == 0)
               {
                  c.A0 = c.S3;
               }
               else
               {
                  c.A0 = c.S3;
                  c.S5 = 24u;
               }
               // Both vertices get z = -S5. The work area matrix is reset to identity (4096 on the
               // diagonal) before RotMatrixY turns it by S3.
               c.A1 = c.S7;
               c.T9 = p.ReadU32(c.SP + 160);
               c.V0 = 0u - c.S5;
               p.WriteU16(c.T9 + 4, (ushort)c.V0);
               p.WriteU16(c.T9 + 12, (ushort)c.V0);
               c.V0 = 4096u;
               p.WriteU32(c.S7, 0);
               p.WriteU32(c.S7 + 4, 0);
               p.WriteU32(c.S7 + 8, 0);
               p.WriteU32(c.S7 + 12, 0);
               p.WriteU32(c.S7 + 16, 0);
               p.WriteU16(c.S7, (ushort)c.V0);
               p.WriteU16(c.S7 + 8, (ushort)c.V0);
               p.WriteU16(c.S7 + 16, (ushort)c.V0);
               p.WriteU32(c.SP + 240, c.A2);
               p.WriteU32(c.SP + 244, c.T1);
               p.WriteU32(c.SP + 248, c.T2);
               p.WriteU32(c.SP + 252, c.T3);
               c.RA = 2149262540u;
               SoTN_main.RotMatrixY(c, m);
               // Each of the three columns is run through MvmvaOp against the matrix in control
               // registers 16 to 20 and written back in place. The combined matrix is then loaded
               // into rotation control registers 0 to 4.
               c.T4 = p.ReadU16(c.S7);
               c.T5 = p.ReadU16(c.S7 + 6);
               c.T6 = p.ReadU16(c.S7 + 12);
               ZalriVel.Runtime.Gte.Write(9, c.T4);
               ZalriVel.Runtime.Gte.Write(10, c.T5);
               ZalriVel.Runtime.Gte.Write(11, c.T6);
               ZalriVel.Runtime.Gte.MvmvaOp(12, false, 2, 3, 3);
               c.T4 = ZalriVel.Runtime.Gte.Read(9);
               c.T5 = ZalriVel.Runtime.Gte.Read(10);
               c.T6 = ZalriVel.Runtime.Gte.Read(11);
               p.WriteU16(c.S7, (ushort)c.T4);
               p.WriteU16(c.S7 + 6, (ushort)c.T5);
               p.WriteU16(c.S7 + 12, (ushort)c.T6);
               c.V0 = c.S7 + 2;
               c.T4 = p.ReadU16(c.V0);
               c.T5 = p.ReadU16(c.V0 + 6);
               c.T6 = p.ReadU16(c.V0 + 12);
               ZalriVel.Runtime.Gte.Write(9, c.T4);
               ZalriVel.Runtime.Gte.Write(10, c.T5);
               ZalriVel.Runtime.Gte.Write(11, c.T6);
               ZalriVel.Runtime.Gte.MvmvaOp(12, false, 2, 3, 3);
               c.T4 = ZalriVel.Runtime.Gte.Read(9);
               c.T5 = ZalriVel.Runtime.Gte.Read(10);
               c.T6 = ZalriVel.Runtime.Gte.Read(11);
               p.WriteU16(c.V0, (ushort)c.T4);
               p.WriteU16(c.V0 + 6, (ushort)c.T5);
               p.WriteU16(c.V0 + 12, (ushort)c.T6);
               c.V0 = c.S7 + 4;
               c.T4 = p.ReadU16(c.V0);
               c.T5 = p.ReadU16(c.V0 + 6);
               c.T6 = p.ReadU16(c.V0 + 12);
               ZalriVel.Runtime.Gte.Write(9, c.T4);
               ZalriVel.Runtime.Gte.Write(10, c.T5);
               ZalriVel.Runtime.Gte.Write(11, c.T6);
               ZalriVel.Runtime.Gte.MvmvaOp(12, false, 2, 3, 3);
               c.T4 = ZalriVel.Runtime.Gte.Read(9);
               c.T5 = ZalriVel.Runtime.Gte.Read(10);
               c.T6 = ZalriVel.Runtime.Gte.Read(11);
               p.WriteU16(c.V0, (ushort)c.T4);
               p.WriteU16(c.V0 + 6, (ushort)c.T5);
               p.WriteU16(c.V0 + 12, (ushort)c.T6);
               c.T4 = p.ReadU32(c.S7);
               c.T5 = p.ReadU32(c.S7 + 4);
               ZalriVel.Runtime.Gte.WriteControl(0, c.T4, 2149262736u);
               ZalriVel.Runtime.Gte.WriteControl(1, c.T5, 2149262740u);
               c.T4 = p.ReadU32(c.S7 + 8);
               c.T5 = p.ReadU32(c.S7 + 12);
               c.T6 = p.ReadU32(c.S7 + 16);
               ZalriVel.Runtime.Gte.WriteControl(2, c.T4, 2149262756u);
               ZalriVel.Runtime.Gte.WriteControl(3, c.T5, 2149262760u);
               ZalriVel.Runtime.Gte.WriteControl(4, c.T6, 2149262764u);
               // Projects both vertices with Rtpt, and its third output is not used. Ring S4's two
               // screen points go to work area +88 + 8*S4, and its depth shifted right by 2 goes
               // to +144 + 4*S4.
               c.T7 = p.ReadU32(c.SP + 160);
               { uint vec_0 = p.ReadU32(c.T7); ZalriVel.Runtime.Gte.Write(0, vec_0); }
               { uint vec_1 = p.ReadU32(c.T7 + 4); ZalriVel.Runtime.Gte.Write(1, vec_1); }
               { uint vec_2 = p.ReadU32(c.T7 + 8); ZalriVel.Runtime.Gte.Write(2, vec_2); }
               { uint vec_3 = p.ReadU32(c.T7 + 12); ZalriVel.Runtime.Gte.Write(3, vec_3); }
               ZalriVel.Runtime.Gte.Rtpt(12, false);
               c.T1 = p.ReadU32(c.SP + 244);
               c.V0 = c.S4 << 3;
               c.V0 = c.T1 + c.V0;
               p.WriteU32(c.V0, ZalriVel.Runtime.Gte.Read(12));
               p.WriteU32(c.V0 + 4, ZalriVel.Runtime.Gte.Read(13));
               c.T8 = p.ReadU32(c.SP + 144);
               c.V0 = c.S4 << 2;
               c.V0 = c.T8 + c.V0;
               c.T4 = ZalriVel.Runtime.Gte.Read(19);
               c.T4 = (uint)((int)c.T4 >> 2);
               p.WriteU32(c.V0, c.T4);
               c.A2 = p.ReadU32(c.SP + 240);
               c.T2 = p.ReadU32(c.SP + 248);
               c.T3 = p.ReadU32(c.SP + 252);
               // The ring's brightness byte is 128 while the angle is non-negative. Otherwise it
               // is 128 - 32*n, where n counts consecutive negative rings capped at 4. So -160
               // written as a byte is 96, and n = 4 gives 0.
               if ((int)c.S3 >= 0)
               {
                  c.V0 = 128u;
                  c.S0 = 0u;
               }
               else
               {
                  c.V0 = 128u;
                  c.S0 = c.S0 + 1;
                  c.V0 = c.S0 & 255;
                  c.V0 = c.V0 < 5 ? 1U : 0U;
                  if (c.V0 != 0)
                  {
                     c.V1 = c.S0 & 255;
                  }
                  else
                  {
                     c.V1 = c.S0 & 255;
                     c.S0 = 4u;
                     c.V1 = c.S0 & 255;
                  }
                  c.V1 = c.V1 << 5;
                  c.V0 = 4294967168u;
                  c.V0 = c.V0 - c.V1;
               }
               p.WriteU8(c.S2, (byte)c.V0);
               // ratan2 with A0 = 16 and A1 = S5 is subtracted from the angle for the next ring.
               // Once that angle, as a signed halfword, exceeds 6144, this ring's byte ends as 0.
               c.A0 = 16u;
               c.A1 = c.S5 << 16;
               c.A1 = (uint)((int)c.A1 >> 16);
               p.WriteU32(c.SP + 240, c.A2);
               p.WriteU32(c.SP + 244, c.T1);
               p.WriteU32(c.SP + 248, c.T2);
               p.WriteU32(c.SP + 252, c.T3);
               c.RA = 2149262956u;
               SoTN_main.ratan2(c, m);
               c.A2 = p.ReadU32(c.SP + 240);
               c.T1 = p.ReadU32(c.SP + 244);
               c.T2 = p.ReadU32(c.SP + 248);
               c.T3 = p.ReadU32(c.SP + 252);
               c.V0 = c.A2 - c.V0;
               c.A2 = c.V0;
               c.V0 = c.V0 << 16;
               c.V0 = (uint)((int)c.V0 >> 16);
               c.V1 = (int)c.V0 < 6145 ? 1U : 0U;
               if (c.V1 != 0)
               {
                  c.V0 = 96u;
               }
               else
               {
                  c.V0 = 96u;
                  p.WriteU8(c.S2, (byte)c.V0);
               }
               if (c.V1 != 0)
               {
                  c.S4 = c.S4 + 1;
               }
               else
               {
                  c.S4 = c.S4 + 1;
                  p.WriteU8(c.S2, (byte)0);
               }
               // Seven rings fill work area +88..+143, +144..+171 and +176..+182.
               c.V0 = (int)c.S4 < 7 ? 1U : 0U;
               if (c.V0 == 0) break;
               c.S2 = c.S2 + 1;
            }
            c.S2 = c.S2 + 1;
            // Six quads join consecutive rings. Node +8 and +32 take ring k's two points, and +20
            // and +44 take ring k+1's two points. Node +38 is ring k's depth minus 256, and +50 is
            // 2.
            c.T1 = 528482304u;
            c.T1 = c.T1 | 88;
            c.S4 = 0u;
            c.T0 = p.ReadU32(c.SP + 144);
            c.A3 = 4294967199u;
            c.A2 = 4294967184u;
            c.A1 = 528482304u;
            c.A1 = c.A1 | 100;
            while (true)
            {
               ZalriVel.Runtime.Interrupts.Poll(c, m);
               // For quad k, bytes +12 and +36 get 144 + 16k and bytes +24 and +48 get 159 + 16k.
               // These come from A2 and A3, which start at 4294967184 and 4294967199 and are
               // stored as bytes.
               c.V0 = 26u;
               p.WriteU16(c.S1 + 26, (ushort)c.V0);
               c.V0 = c.A2;
               p.WriteU8(c.S1 + 36, (byte)c.V0);
               p.WriteU8(c.S1 + 12, (byte)c.V0);
               c.V0 = c.A3;
               p.WriteU8(c.S1 + 48, (byte)c.V0);
               p.WriteU8(c.S1 + 24, (byte)c.V0);
               // Bit 1 of the global word swaps which of 208 and 192 goes to bytes +13/+25 and
               // which to +37/+49. Node +14 is always 404.
               c.V1 = 2147745792u;
               c.V1 = p.ReadU32(c.V1 - 13928);
               c.V0 = 404u;
               c.V1 = c.V1 & 2;
               if (c.V1 == 0)
               {
                  p.WriteU16(c.S1 + 14, (ushort)c.V0);
                  p.WriteU8(c.S1 + 25, (byte)c.T2);
                  p.WriteU8(c.S1 + 13, (byte)c.T2);
                  p.WriteU8(c.S1 + 49, (byte)c.T3);
                  p.WriteU8(c.S1 + 37, (byte)c.T3);
               }
               else
               {
                  p.WriteU16(c.S1 + 14, (ushort)c.V0);
                  p.WriteU8(c.S1 + 25, (byte)c.T3);
                  p.WriteU8(c.S1 + 13, (byte)c.T3);
                  p.WriteU8(c.S1 + 49, (byte)c.T2);
                  p.WriteU8(c.S1 + 37, (byte)c.T2);
               }
               c.V0 = p.ReadU32(c.T1);
               p.WriteU32(c.S1 + 8, c.V0);
               c.V0 = p.ReadU32(c.A1 - 4);
               p.WriteU32(c.S1 + 20, c.V0);
               c.V0 = p.ReadU32(c.A1 - 8);
               p.WriteU32(c.S1 + 32, c.V0);
               c.V0 = p.ReadU32(c.A1);
               p.WriteU32(c.S1 + 44, c.V0);
               c.V1 = p.ReadU16(c.T0);
               c.V0 = 2u;
               p.WriteU16(c.S1 + 50, (ushort)c.V0);
               c.V1 = c.V1 - 256;
               p.WriteU16(c.S1 + 38, (ushort)c.V1);
               // When ring k+1's brightness byte is not 128, the quad gets shaded. Ring k's byte
               // fills +4..+6 (copied to +28), ring k+1's byte fills +16..+18 (copied to +40), and
               // 53 is ORed into +50. Otherwise the node keeps its existing colours.
               c.T9 = p.ReadU32(c.SP + 136);
               c.A0 = c.T9 + c.S4;
               c.V1 = p.ReadU8(c.A0 + 1);
               c.V0 = 128u;
               if (c.V1 == c.V0)
               {
                  c.A1 = c.A1 + 8;
               }
               else
               {
                  c.A1 = c.A1 + 8;
                  c.V0 = p.ReadU8(c.A0);
                  p.WriteU8(c.S1 + 6, (byte)c.V0);
                  p.WriteU8(c.S1 + 5, (byte)c.V0);
                  p.WriteU8(c.S1 + 4, (byte)c.V0);
                  c.V0 = p.ReadU32(c.S1 + 4);
                  p.WriteU32(c.S1 + 28, c.V0);
                  c.V0 = p.ReadU8(c.A0 + 1);
                  p.WriteU8(c.S1 + 18, (byte)c.V0);
                  p.WriteU8(c.S1 + 17, (byte)c.V0);
                  p.WriteU8(c.S1 + 16, (byte)c.V0);
                  c.V0 = p.ReadU16(c.S1 + 50);
                  c.V1 = p.ReadU32(c.S1 + 16);
                  c.V0 = c.V0 | 53;
                  p.WriteU16(c.S1 + 50, (ushort)c.V0);
                  p.WriteU32(c.S1 + 40, c.V1);
               }
               // Per quad, S1, T1 (point cursor), T0 (depth cursor), A1, A2 and A3 advance
               // together, so six quads consume six nodes.
               c.S1 = p.ReadU32(c.S1);
               c.T1 = c.T1 + 8;
               c.T0 = c.T0 + 4;
               c.A3 = c.A3 + 16;
               c.S4 = c.S4 + 1;
               c.V0 = (int)c.S4 < 6 ? 1U : 0U;
               if (c.V0 == 0) break;
               c.A2 = c.A2 + 16;
            }
            c.A2 = c.A2 + 16;
         }
         // After each segment, SP+152 moves to the next 8-byte table entry and FP moves to the
         // next phase.
         c.S6 = c.S6 + 1;
         c.FP = c.FP + 2;
         c.T7 = p.ReadU32(c.SP + 152);
         c.V0 = (int)c.S6 < 4 ? 1U : 0U;
         c.T7 = c.T7 + 8;
         if (c.V0 == 0) break;
         p.WriteU32(c.SP + 152, c.T7);
      }
      p.WriteU32(c.SP + 152, c.T7);
      // Strip nodes not used by drawn segments get +50 = 8.
      if (c.S1 == 0)
      {
         c.V0 = 8u;
      }
      else
      {
         c.V0 = 8u;
         do
         {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            p.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.S1 = p.ReadU32(c.S1);
         } while (c.S1 != 0);
      }
// Restores the ten saved registers and releases the 296-byte frame. Every path except the
// jump-table default ends here.
L_Return:
      c.RA = p.ReadU32(c.SP + 292);
      c.FP = p.ReadU32(c.SP + 288);
      c.S7 = p.ReadU32(c.SP + 284);
      c.S6 = p.ReadU32(c.SP + 280);
      c.S5 = p.ReadU32(c.SP + 276);
      c.S4 = p.ReadU32(c.SP + 272);
      c.S3 = p.ReadU32(c.SP + 268);
      c.S2 = p.ReadU32(c.SP + 264);
      c.S1 = p.ReadU32(c.SP + 260);
      c.S0 = p.ReadU32(c.SP + 256);
      c.SP = c.SP + 296;
      return;
   }
}
