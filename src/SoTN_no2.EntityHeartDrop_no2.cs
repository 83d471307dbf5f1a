/*
 * Three entity update routines and one collision helper work on a CpuContext register file and a
 * PSMemory space. Each method takes arguments in A0–A3, carves a stack frame from SP to save RA
 * and any S registers it reuses, and returns its result in V0. An entity is a memory block
 * addressed by A0. Its halfword at +44 is a step number that picks the work done on each call, +48
 * holds a parameter, and +2 and +6 are used as x and y coordinates. Other routines are reached
 * either by name or through Dispatcher.Call with an address read from memory.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled {
  public static partial class SoTN_no2 {
    /// <summary>
    /// Runs one step of the entity at A0, which stays in A2 throughout. Step 0 derives an id from
    /// the parameter and destroys the entity at once if that id's bit is already set in a byte
    /// table; otherwise it picks a handler address and a rewritten parameter from a table. Later
    /// calls may set the id's bit and force step 5. Every surviving path then calls the stored
    /// handler with the entity in A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityHeartDrop_no2(CpuContext c, IMemory m) {
      PSMemory mem = (PSMemory)m;
      // Carves a 24-byte frame holding only RA, which the calls below overwrite and the epilogue
      // at L1 restores.
      c.SP = (uint)(c.SP - 24);
      c.A2 = c.A0;
      mem.WriteU32((uint)(c.SP + 16), (uint)(c.RA));
      c.V0 = mem.ReadU16(((uint)(c.A2 + 44)));
      if (c.V0 != 0){
        // For a nonzero step, V0 becomes 1 only for steps 1–4, and that result gates the
        // bit-marking block below. Steps of 5 or more go straight to the handler call.
        c.V0 = (uint)(((uint)((c.V0 < 5u ? 1 : 0))));
      } else {
        c.V0 = (uint)(((uint)((c.V0 < 5u ? 1 : 0))));
        // Step 0: id = parameter + 32, kept both in A0 and at +180 for later calls. For example,
        // parameter 5 gives id 37.
        c.V0 = mem.ReadU16(((uint)(c.A2 + 48)));
        c.A0 = (uint)((c.V0 + 32u));
        c.V0 = (uint)(c.A0);
        mem.WriteU16(((uint)(c.A2 + 180)), (ushort)(c.V0));
        c.V0 = (uint)(((c.V0 & 65535u)));
        // The id selects byte id>>3 and bit id&7 of the table at 2147745792 − 16660; for id 37
        // that is byte 4, bit 5.
        c.V0 = (uint)(((c.V0 >> 3)));
        c.At = 2147745792u;
        c.At = (uint)(c.At + c.V0);
        c.V0 = mem.ReadU8(((uint)((c.At - 16660))));
        c.V1 = (uint)((c.A0 & 7u));
        c.V0 = (uint)(((uint)(((int)c.V0) >> ((int)((uint)(((int)c.V1) & 31))))));
        c.V0 = (uint)((c.V0 & 1u));
        if (c.V0 == 0){
          c.A0 = (uint)((c.A0 - 32u));
        } else {
          // When the bit is already set, the entity is destroyed and the jump to L1 skips the
          // handler call.
          c.A0 = (uint)((c.A0 - 32u));
          c.A0 = c.A2;
          c.RA = 2149315368u;
          DestroyEntity_no2(c, m);
          goto L1;
        }
        // A0 is back to the raw parameter, used to index 16-bit entries (hence the shift by 1) in
        // the table at 2149056512 + 4076.
        c.V0 = (uint)(((c.A0 & 65535u)));
        c.V0 = (uint)((c.V0 << 1));
        c.At = 2149056512u;
        c.At = (uint)(c.At + c.V0);
        c.A0 = mem.ReadU16(((uint)(c.At + 4076)));
        // Entries below 128 store the first handler address at +184. Entries of 128 or more store
        // the second address and have 128 removed, so 130 becomes 2.
        c.V0 = (uint)(((uint)((c.A0 < 128u ? 1 : 0))));
        if (c.V0 != 0){
          c.V0 = 2149318656u;
          c.V0 = (uint)(((uint)((c.V0 - 10932))));
          mem.WriteU32(((uint)(c.A2 + 184)), (uint)(c.V0));
        } else {
          c.V0 = 2149318656u;
          c.V0 = (uint)(((uint)((c.V0 - 8352))));
          mem.WriteU32(((uint)(c.A2 + 184)), (uint)(c.V0));
          c.A0 = (uint)((c.A0 - 128u));
        }
        c.V0 = 32768u;
        // The parameter at +48 is rewritten as the adjusted entry plus 32768, so 2 becomes 32770.
        // The id at +180 is still the one derived from the old parameter.
        c.V0 = (uint)((c.A0 + c.V0));
        mem.WriteU16(((uint)(c.A2 + 48)), (ushort)(c.V0));
        goto L0;
      }
      // Reloads the id saved at step 0; on this path V0 still holds the step<5 result.
      c.A0 = mem.ReadU16(((uint)(c.A2 + 180)));
      if (c.V0 != 0){
        // Only when the byte at +72 is nonzero is the id's table bit set (read, OR with 1<<(id&7),
        // write back) and the step forced to 5, which fails the step<5 test on the next call.
        c.V0 = mem.ReadU8(((uint)(c.A2 + 72)));
        if (c.V0 == 0){
          c.A1 = (uint)(((c.A0 >> 3)));
        } else {
          c.A1 = (uint)(((c.A0 >> 3)));
          c.A0 = (uint)((c.A0 & 7u));
          c.V0 = 1u;
          c.At = 2147745792u;
          c.At = (uint)(c.At + c.A1);
          c.V1 = mem.ReadU8(((uint)((c.At - 16660))));
          c.V0 = (uint)((c.V0 << ((int)((uint)(((int)c.A0) & 31)))));
          c.V1 = (uint)((c.V1 | c.V0));
          c.V0 = 5u;
          c.At = 2147745792u;
          c.At = (uint)(c.At + c.A1);
          mem.WriteU8(((uint)((c.At - 16660))), (byte)(c.V1));
          mem.WriteU16(((uint)(c.A2 + 44)), (ushort)(c.V0));
        }
      }
      L0:
      c.V0 = mem.ReadU32(((uint)(c.A2 + 184)));
      c.A0 = c.A2;
      c.RA = 2149315552u;
      Dispatcher.Call(c, m, (uint)(c.V0));
      L1:
      c.RA = mem.ReadU32(((uint)(c.SP + 16)));
      c.SP = (uint)(c.SP + 24);
    }
    /// <summary>
    /// Drives a text box entity through steps 0–4 of +44. The steps, in order, obtain a record
    /// index and read the text size, clear an image area and lay out the record's element list,
    /// render the text into a buffer and load it, move two elements apart over eight calls, then
    /// count calls and destroy the entity. Steps of 5 or more do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_no2(CpuContext c, IMemory m) {
      PSMemory mem = (PSMemory)m;
      // Saves S0–S3 and RA because the method reuses them across calls; L8 restores them.
      c.SP = (uint)(c.SP - 80);
      mem.WriteU32((uint)(c.SP + 56), (uint)(c.S0));
      c.S0 = c.A0;
      mem.WriteU32((uint)(c.SP + 72), (uint)(c.RA));
      mem.WriteU32((uint)(c.SP + 68), (uint)(c.S3));
      mem.WriteU32((uint)(c.SP + 64), (uint)(c.S2));
      mem.WriteU32((uint)(c.SP + 60), (uint)(c.S1));
      c.V1 = mem.ReadU16(((uint)(c.S0 + 44)));
      c.V0 = (uint)(((uint)((c.V1 < 5u ? 1 : 0))));
      if (c.V0 == 0){
        c.V0 = (uint)((c.V1 << 2));
      } else {
        c.V0 = (uint)((c.V1 << 2));
        c.At = 2149253120u;
        c.At = (uint)(c.At + c.V0);
        // The word table at 2149253120 + 12212 holds one address per step (step×4). Known
        // addresses map onto the labels below, and any other address is handed to Dispatcher.
        c.V0 = mem.ReadU32(((uint)((c.At + 12212))));
        switch(c.V0){
          case 2149315640u: goto L0;
          case 2149315868u: goto L1;
          case 2149316344u: goto L3;
          case 2149316560u: goto L4;
          case 2149316820u: goto L7;
          default:
            Dispatcher.Call(c, m, (uint)(c.V0));
            return;
        }
        L0:
        c.A0 = 2149056512u;
        c.A0 = (uint)(((uint)((c.A0 + 2092))));
        c.RA = 2149315656u;
        InitializeEntity_no2(c, m);
        c.V1 = 65536u;
        c.V0 = mem.ReadU32(((uint)(c.S0 + 52)));
        c.A0 = mem.ReadU16(((uint)(c.S0 + 48)));
        c.V0 = (uint)((c.V0 | c.V1));
        c.V1 = 134217728u;
        c.V0 = (uint)((c.V0 ^ c.V1));
        // A zero parameter at +48 is replaced by 96, the count that step 4 compares against.
        if (c.A0 != 0){
          mem.WriteU32(((uint)(c.S0 + 52)), (uint)(c.V0));
        } else {
          mem.WriteU32(((uint)(c.S0 + 52)), (uint)(c.V0));
          c.V0 = 96u;
          mem.WriteU16(((uint)(c.S0 + 48)), (ushort)(c.V0));
        }
        // Calls the routine whose address is stored at 2147745792 − 14408, with A0 = 4 and A1 = 3.
        // Its result, sign-extended from 16 bits, is a record index; −1 resets the step to 0 so
        // the next call tries again.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(((uint)((c.V0 - 14408))));
        c.A1 = 3u;
        c.RA = 2149315720u;
        Dispatcher.Call(c, m, (uint)(c.V0));
        c.V0 = (uint)((c.V0 << 16));
        c.A0 = (uint)(((uint)(((int)c.V0) >> 16)));
        c.V0 = 4294967295u;
        if (c.A0 != c.V0){
          c.V0 = (uint)((c.A0 << 1));
        } else {
          c.V0 = (uint)((c.A0 << 1));
          mem.WriteU16(((uint)(c.S0 + 44)), (ushort)(0u));
          goto L8;
        }
        // Computes index × 52 with shifts and adds: ((i×2 + i)×4 + i)×4. Index 2 gives 104,
        // placing the record 104 bytes past 2148007936 + 28652.
        c.V0 = (uint)((c.V0 + c.A0));
        c.V0 = (uint)((c.V0 << 2));
        c.V0 = (uint)((c.V0 + c.A0));
        c.V0 = (uint)((c.V0 << 2));
        c.V1 = 2148007936u;
        c.V1 = (uint)((c.V1 + 28652u));
        c.A1 = (uint)((c.V0 + c.V1));
        c.V0 = mem.ReadU32(((uint)(c.S0 + 52)));
        c.V1 = 8388608u;
        // The index is kept at +100 for later steps, and bit 23 of the flags word is set.
        mem.WriteU32(((uint)(c.S0 + 100)), (uint)(c.A0));
        c.V0 = (uint)((c.V0 | c.V1));
        if (c.A1 == 0){
          mem.WriteU32(((uint)(c.S0 + 52)), (uint)(c.V0));
        } else {
          mem.WriteU32(((uint)(c.S0 + 52)), (uint)(c.V0));
          c.V0 = 8u;
          // The walk starts at the record itself and follows the word at offset 0 of each element
          // until it reads 0, writing 8 to each element's halfword at +50.
          do {
            Interrupts.Poll(c, m);
            mem.WriteU16(((uint)(c.A1 + 50)), (ushort)(c.V0));
            c.A1 = mem.ReadU32(((uint)(c.A1)));
          } while (c.A1 != 0);
        }
        // The text pointer at +124 begins with two size bytes: the first goes to +128 as width and
        // the second to +130 as height, and the pointer is then advanced past both.
        c.A0 = mem.ReadU32(((uint)(c.S0 + 124)));
        c.V0 = mem.ReadU8(((uint)(c.A0)));
        mem.WriteU16(((uint)(c.S0 + 128)), (ushort)(c.V0));
        c.V0 = mem.ReadU32(((uint)(c.S0 + 124)));
        c.V1 = mem.ReadU8(((uint)((c.A0 + 1))));
        c.V0 = (uint)((c.V0 + 2u));
        mem.WriteU32(((uint)(c.S0 + 124)), (uint)(c.V0));
        mem.WriteU16(((uint)(c.S0 + 130)), (ushort)(c.V1));
        goto L8;
        L1:
        c.A0 = (uint)((c.SP + 32u));
        c.A1 = 0u;
        c.A2 = 0u;
        c.V0 = 384u;
        mem.WriteU16(((uint)(c.SP + 34)), (ushort)(c.V0));
        c.V0 = 64u;
        mem.WriteU16(((uint)(c.SP + 32)), (ushort)(0u));
        mem.WriteU16(((uint)(c.SP + 36)), (ushort)(c.V0));
        c.V0 = mem.ReadU16(((uint)(c.S0 + 130)));
        c.A3 = 0u;
        mem.WriteU16(((uint)(c.SP + 38)), (ushort)(c.V0));
        c.RA = 2149315916u;
        SoTN_main.ClearImage(c, m);
        c.V1 = mem.ReadU32(((uint)(c.S0 + 100)));
        c.V0 = (uint)((c.V1 << 1));
        c.V0 = (uint)((c.V0 + c.V1));
        c.V0 = (uint)((c.V0 << 2));
        c.V0 = (uint)((c.V0 + c.V1));
        c.V0 = (uint)((c.V0 << 2));
        c.V1 = 2148007936u;
        c.V1 = (uint)((c.V1 + 28652u));
        // Walks from the same record address as step 0. The element count in A2 selects the
        // layout, and A0 = 128 is the byte value written into several fields.
        c.A1 = (uint)((c.V0 + c.V1));
        if (c.A1 == 0){
          c.A2 = 0u;
        } else {
          c.A2 = 0u;
          c.A0 = 128u;
          while (true) {
            Interrupts.Poll(c, m);
            if (c.A2 != 0){
              c.V0 = 3u;
            } else {
              c.V0 = 3u;
              // Element 0 (the record itself) gets type byte 6. Its top-left is set to (x −
              // width/2, y − height/2), with width and height bytes at +24/+25.
              c.V0 = 6u;
              mem.WriteU8(((uint)(c.A1 + 7)), (byte)(c.V0));
              c.V0 = 16u;
              mem.WriteU16(((uint)(c.A1 + 26)), (ushort)(c.V0));
              c.V0 = mem.ReadU16(((uint)(c.S0 + 128)));
              c.V1 = mem.ReadU16(((uint)(c.S0 + 2)));
              c.V0 = (uint)(((c.V0 >> 1)));
              c.V1 = (uint)((c.V1 - c.V0));
              mem.WriteU16(((uint)(c.A1 + 8)), (ushort)(c.V1));
              c.V0 = mem.ReadU16(((uint)(c.S0 + 130)));
              c.V1 = mem.ReadU16(((uint)(c.S0 + 6)));
              mem.WriteU8(((uint)(c.A1 + 12)), (byte)(0u));
              mem.WriteU8(((uint)(c.A1 + 13)), (byte)(c.A0));
              c.V0 = (uint)(((c.V0 >> 1)));
              c.V1 = (uint)((c.V1 - c.V0));
              mem.WriteU16(((uint)(c.A1 + 10)), (ushort)(c.V1));
              c.V0 = mem.ReadU8(((uint)(c.S0 + 128)));
              mem.WriteU8(((uint)(c.A1 + 24)), (byte)(c.V0));
              c.V1 = mem.ReadU8(((uint)(c.S0 + 130)));
              c.V0 = 417u;
              mem.WriteU16(((uint)(c.A1 + 14)), (ushort)(c.V0));
              c.V0 = 509u;
              mem.WriteU16(((uint)(c.A1 + 38)), (ushort)(c.V0));
              c.V0 = 8u;
              mem.WriteU16(((uint)(c.A1 + 50)), (ushort)(c.V0));
              mem.WriteU8(((uint)(c.A1 + 25)), (byte)(c.V1));
              goto L2;
            }
            // Each element after the first gets type byte 3, and all twelve bytes at +4…+6,
            // +16…+18, +28…+30 and +40…+42 are cleared first. Its x values span x − width/2 − 4 to
            // x + width/2 + 4; for example, x 128 and width 64 give 92 and 164.
            mem.WriteU8(((uint)(c.A1 + 7)), (byte)(c.V0));
            c.V1 = mem.ReadU16(((uint)(c.S0 + 128)));
            c.V0 = mem.ReadU16(((uint)(c.S0 + 2)));
            c.V1 = (uint)(((c.V1 >> 1)));
            c.V0 = (uint)((c.V0 - c.V1));
            c.V0 = (uint)((c.V0 - 4u));
            mem.WriteU16(((uint)(c.A1 + 32)), (ushort)(c.V0));
            mem.WriteU16(((uint)(c.A1 + 8)), (ushort)(c.V0));
            c.V1 = mem.ReadU16(((uint)(c.S0 + 128)));
            c.V0 = mem.ReadU16(((uint)(c.S0 + 2)));
            mem.WriteU8(((uint)(c.A1 + 40)), (byte)(0u));
            mem.WriteU8(((uint)(c.A1 + 28)), (byte)(0u));
            mem.WriteU8(((uint)(c.A1 + 16)), (byte)(0u));
            mem.WriteU8(((uint)(c.A1 + 4)), (byte)(0u));
            mem.WriteU8(((uint)(c.A1 + 41)), (byte)(0u));
            mem.WriteU8(((uint)(c.A1 + 29)), (byte)(0u));
            mem.WriteU8(((uint)(c.A1 + 17)), (byte)(0u));
            mem.WriteU8(((uint)(c.A1 + 5)), (byte)(0u));
            mem.WriteU8(((uint)(c.A1 + 42)), (byte)(0u));
            mem.WriteU8(((uint)(c.A1 + 30)), (byte)(0u));
            mem.WriteU8(((uint)(c.A1 + 18)), (byte)(0u));
            mem.WriteU8(((uint)(c.A1 + 6)), (byte)(0u));
            c.V1 = (uint)(((c.V1 >> 1)));
            c.V0 = (uint)((c.V0 + c.V1));
            c.V0 = (uint)((c.V0 + 4u));
            mem.WriteU16(((uint)(c.A1 + 44)), (ushort)(c.V0));
            mem.WriteU16(((uint)(c.A1 + 20)), (ushort)(c.V0));
            c.V0 = 1u;
            // Element 1 gets 128 in the third byte of each group and all four y values at y −
            // height/2 − 4. Later elements get 128 in the second byte and y + height/2 + 4. With y
            // 100 and height 16, these are 88 and 112.
            if (c.A2 == c.V0){
              c.V1 = mem.ReadU16(((uint)(c.S0 + 130)));
              c.V0 = mem.ReadU16(((uint)(c.S0 + 6)));
              mem.WriteU8(((uint)(c.A1 + 42)), (byte)(c.A0));
              mem.WriteU8(((uint)(c.A1 + 30)), (byte)(c.A0));
              mem.WriteU8(((uint)(c.A1 + 18)), (byte)(c.A0));
              mem.WriteU8(((uint)(c.A1 + 6)), (byte)(c.A0));
              c.V1 = (uint)(((c.V1 >> 1)));
              c.V0 = (uint)((c.V0 - c.V1));
              c.V0 = (uint)((c.V0 - 4u));
            } else {
              c.V1 = mem.ReadU16(((uint)(c.S0 + 130)));
              c.V0 = mem.ReadU16(((uint)(c.S0 + 6)));
              mem.WriteU8(((uint)(c.A1 + 41)), (byte)(c.A0));
              mem.WriteU8(((uint)(c.A1 + 29)), (byte)(c.A0));
              mem.WriteU8(((uint)(c.A1 + 17)), (byte)(c.A0));
              mem.WriteU8(((uint)(c.A1 + 5)), (byte)(c.A0));
              c.V1 = (uint)(((c.V1 >> 1)));
              c.V0 = (uint)((c.V0 + c.V1));
              c.V0 = (uint)((c.V0 + 4u));
            }
            mem.WriteU16(((uint)(c.A1 + 46)), (ushort)(c.V0));
            mem.WriteU16(((uint)(c.A1 + 34)), (ushort)(c.V0));
            mem.WriteU16(((uint)(c.A1 + 22)), (ushort)(c.V0));
            mem.WriteU16(((uint)(c.A1 + 10)), (ushort)(c.V0));
            c.V0 = 508u;
            mem.WriteU16(((uint)(c.A1 + 38)), (ushort)(c.V0));
            c.V0 = 17u;
            mem.WriteU16(((uint)(c.A1 + 50)), (ushort)(c.V0));
            L2:
            c.A1 = mem.ReadU32(((uint)(c.A1)));
            if (c.A1 == 0){
              break;
            }
            c.A2 = (uint)((c.A2 + 1u));
          }
          c.A2 = (uint)((c.A2 + 1u));
        }
        // The step advances by 1 through the shared store at L6.
        c.V0 = mem.ReadU16(((uint)(c.S0 + 44)));
        c.V0 = (uint)((c.V0 + 1u));
        goto L6;
        L3:
        c.V0 = mem.ReadU16(((uint)(c.S0 + 128)));
        c.V1 = mem.ReadU16(((uint)(c.S0 + 130)));
        c.V0 = (uint)(((c.V0 >> 1)));
        long product1 = ((long)((int)c.V0) * (long)((int)c.V1));
        c.LO = (uint)(product1);
        c.HI = (uint)(product1 >> 32);
        c.S2 = 2148007936u;
        c.S2 = (uint)((c.S2 - 4124u));
        c.S1 = (uint)(c.S2);
        c.A0 = mem.ReadU32(((uint)(c.S0 + 124)));
        c.A2 = 0u;
        c.V0 = (uint)(c.LO);
        if (((int)c.V0) > 0){
          mem.WriteU16(((uint)(c.SP + 40)), (ushort)(0u));
          while (true) {
            Interrupts.Poll(c, m);
            mem.WriteU8(((uint)(c.S1)), (byte)(0u));
            c.V0 = mem.ReadU16(((uint)(c.S0 + 128)));
            c.V1 = mem.ReadU16(((uint)(c.S0 + 130)));
            c.V0 = (uint)(((c.V0 >> 1)));
            long product2 = ((long)((int)c.V0) * (long)((int)c.V1));
            c.LO = (uint)(product2);
            c.HI = (uint)(product2 >> 32);
            c.A2 = (uint)((c.A2 + 1u));
            c.V0 = (uint)(c.LO);
            c.V0 = (uint)(((uint)((((int)c.A2) < ((int)c.V0) ? 1 : 0))));
            if (c.V0 == 0){
              break;
            }
            c.S1 = (uint)((c.S1 + 1u));
          }
          c.S1 = (uint)((c.S1 + 1u));
          c.S1 = c.S2;
        } else {
          mem.WriteU16(((uint)(c.SP + 40)), (ushort)(0u));
        }
        // Walks the text bytes: 0 ends the text. A 1 resets the cursor halfword at SP+40 and sets
        // the row pointer S1 to the buffer start plus width×8.
        c.S3 = 1u;
        while (true) {
          Interrupts.Poll(c, m);
          c.V0 = mem.ReadU8(((uint)(c.A0)));
          if (c.V0 == 0){
            c.A1 = 0u;
            break;
          }
          c.A1 = 0u;
          if (c.V0 != c.S3){
            c.A1 = (uint)((c.SP + 40u));
          } else {
            c.A1 = (uint)((c.SP + 40u));
            c.V0 = mem.ReadU16(((uint)(c.S0 + 128)));
            c.A0 = (uint)((c.A0 + 1u));
            mem.WriteU16(((uint)(c.SP + 40)), (ushort)(0u));
            c.V0 = (uint)((c.V0 << 3));
            c.S1 = (uint)((c.S2 + c.V0));
            continue;
          }
          // Any other byte goes to BlitChar_no2 with the text pointer, the cursor address, the row
          // pointer and width/2. Its V0 result becomes the next text pointer.
          c.A3 = mem.ReadU16(((uint)(c.S0 + 128)));
          c.A2 = c.S1;
          c.A3 = (uint)(((c.A3 >> 1)));
          c.RA = 2149316504u;
          BlitChar_no2(c, m);
          c.A0 = c.V0;
        }
        // Uploads the buffer with LoadTPage: A0 is the buffer, A1–A3 are zero, and the stack words
        // at SP+16, +20 and +24 carry 384, width and height, matching the area cleared in step 1.
        c.A0 = c.S2;
        c.V0 = 384u;
        mem.WriteU32(((uint)(c.SP + 16)), (uint)(c.V0));
        c.V0 = mem.ReadU16(((uint)(c.S0 + 128)));
        c.A2 = 0u;
        mem.WriteU32(((uint)(c.SP + 20)), (uint)(c.V0));
        c.V0 = mem.ReadU16(((uint)(c.S0 + 130)));
        c.A3 = 0u;
        mem.WriteU32(((uint)(c.SP + 24)), (uint)(c.V0));
        c.RA = 2149316552u;
        SoTN_main.LoadTPage(c, m);
        goto L5;
        L4:
        c.V0 = mem.ReadU16(((uint)(c.S0 + 134)));
        c.V1 = mem.ReadU32(((uint)(c.S0 + 100)));
        c.V0 = (uint)((c.V0 + 1u));
        mem.WriteU16(((uint)(c.S0 + 134)), (ushort)(c.V0));
        c.V0 = (uint)((c.V1 << 1));
        c.V0 = (uint)((c.V0 + c.V1));
        c.V0 = (uint)((c.V0 << 2));
        c.V0 = (uint)((c.V0 + c.V1));
        c.V0 = (uint)((c.V0 << 2));
        c.At = 2148007936u;
        c.At = (uint)(c.At + c.V0);
        c.A1 = mem.ReadU32(((uint)((c.At + 28652))));
        if (c.A1 == 0){
          c.A2 = 0u;
        } else {
          c.A2 = 0u;
          while (true) {
            Interrupts.Poll(c, m);
            if (c.A2 == 0){
              c.V0 = mem.ReadU16(((uint)(c.S0 + 130)));
              c.V1 = mem.ReadU16(((uint)(c.S0 + 134)));
              c.V0 = (uint)((c.V0 + 8u));
              // Offset = (height + 8) × counter / 8, where the +7 makes the shift round toward
              // zero for negative products. Height 16 at counter 3 gives 9; at counter 8 the
              // offset is 24, the full gap between the two y values set in step 1.
              long product3 = ((long)((int)c.V0) * (long)((int)c.V1));
              c.LO = (uint)(product3);
              c.HI = (uint)(product3 >> 32);
              c.V0 = c.LO;
              if (((int)c.V0) < 0){
                c.V0 = (uint)((c.V0 + 7u));
              }
              c.V0 = (uint)(((uint)(((int)c.V0) >> 3)));
              // For the first element, the y values at +34/+46 become its +10 y plus the offset,
              // and the bytes at +6/+18 drop by 16.
              c.V1 = mem.ReadU16(((uint)(c.A1 + 10)));
              c.A0 = mem.ReadU8(((uint)(c.A1 + 18)));
              c.V1 = (uint)((c.V1 + c.V0));
              c.A0 = (uint)((c.A0 - 16u));
              mem.WriteU16(((uint)(c.A1 + 46)), (ushort)(c.V1));
              mem.WriteU16(((uint)(c.A1 + 34)), (ushort)(c.V1));
              mem.WriteU8(((uint)(c.A1 + 18)), (byte)(c.A0));
              mem.WriteU8(((uint)(c.A1 + 6)), (byte)(c.A0));
            } else {
              c.V0 = mem.ReadU16(((uint)(c.S0 + 130)));
              c.V1 = mem.ReadU16(((uint)(c.S0 + 134)));
              c.V0 = (uint)((c.V0 + 8u));
              long product4 = ((long)((int)c.V0) * (long)((int)c.V1));
              c.LO = (uint)(product4);
              c.HI = (uint)(product4 >> 32);
              c.V0 = c.LO;
              if (((int)c.V0) < 0){
                c.V0 = (uint)((c.V0 + 7u));
              }
              c.V0 = (uint)(((uint)(((int)c.V0) >> 3)));
              // For later elements, the y values at +10/+22 become their +34 y minus the offset,
              // and the bytes at +29/+41 drop by 16, so 128 reaches 0 after eight calls.
              c.V1 = mem.ReadU16(((uint)(c.A1 + 34)));
              c.A0 = mem.ReadU8(((uint)(c.A1 + 41)));
              c.V1 = (uint)((c.V1 - c.V0));
              c.A0 = (uint)((c.A0 - 16u));
              mem.WriteU16(((uint)(c.A1 + 22)), (ushort)(c.V1));
              mem.WriteU16(((uint)(c.A1 + 10)), (ushort)(c.V1));
              mem.WriteU8(((uint)(c.A1 + 41)), (byte)(c.A0));
              mem.WriteU8(((uint)(c.A1 + 29)), (byte)(c.A0));
            }
            c.A1 = mem.ReadU32(((uint)(c.A1)));
            if (c.A1 == 0){
              break;
            }
            c.A2 = (uint)((c.A2 + 1u));
          }
          c.A2 = (uint)((c.A2 + 1u));
        }
        // The step stays the same until the counter reaches 8; at 8, L5 clears the counter and
        // advances the step.
        c.V1 = mem.ReadU16(((uint)(c.S0 + 134)));
        c.V0 = 8u;
        if (c.V1 != c.V0) {
          goto L8;
        }
        L5:
        c.V0 = mem.ReadU16(((uint)(c.S0 + 44)));
        mem.WriteU16(((uint)(c.S0 + 134)), (ushort)(0u));
        c.V0 = (uint)((c.V0 + 1u));
        L6:
        mem.WriteU16(((uint)(c.S0 + 44)), (ushort)(c.V0));
        goto L8;
        L7:
        c.V1 = mem.ReadU32(((uint)(c.S0 + 100)));
        c.V0 = (uint)((c.V1 << 1));
        c.V0 = (uint)((c.V0 + c.V1));
        c.V0 = (uint)((c.V0 << 2));
        c.V0 = (uint)((c.V0 + c.V1));
        c.V0 = (uint)((c.V0 << 2));
        c.At = 2148007936u;
        c.At = (uint)(c.At + c.V0);
        mem.WriteU16(((uint)((c.At + 28702))), (ushort)(0u));
        c.V0 = mem.ReadU16(((uint)(c.S0 + 134)));
        c.V0 = (uint)((c.V0 + 1u));
        mem.WriteU16(((uint)(c.S0 + 134)), (ushort)(c.V0));
        c.V1 = mem.ReadU16(((uint)(c.S0 + 134)));
        c.V0 = mem.ReadU16(((uint)(c.S0 + 48)));
        c.V0 = (uint)(((uint)((c.V0 < c.V1 ? 1 : 0))));
        if (c.V0 != 0){
          c.A0 = c.S0;
          c.RA = 2149316908u;
          DestroyEntity_no2(c, m);
        }
      }
      L8:
      c.RA = mem.ReadU32(((uint)(c.SP + 72)));
      c.S3 = mem.ReadU32(((uint)(c.SP + 68)));
      c.S2 = mem.ReadU32(((uint)(c.SP + 64)));
      c.S1 = mem.ReadU32(((uint)(c.SP + 60)));
      c.S0 = mem.ReadU32(((uint)(c.SP + 56)));
      c.SP = (uint)(c.SP + 80);
    }
    /// <summary>
    /// Tests a list of 16-bit (dx, dy) pairs at A0, ended by the value 255 in a pair's first slot.
    /// Each pair is offset from a point at halfwords +2 and +6 of the object whose address is
    /// stored at 2147942400 − 15432. V0 returns a mask with one bit per pair, the earliest pair in
    /// the highest bit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_no2(CpuContext c, IMemory m) {
      PSMemory mem = (PSMemory)m;
      c.SP = (uint)(c.SP - 88);
      mem.WriteU32(((uint)(c.SP + 72)), (uint)(c.S0));
      c.S0 = c.A0;
      mem.WriteU32(((uint)(c.SP + 76)), (uint)(c.S1));
      c.S1 = 0u;
      mem.WriteU32(((uint)(c.SP + 80)), (uint)(c.S2));
      // S2 keeps A1; its low byte decides whether each x offset is added to the point or
      // subtracted from it.
      c.S2 = c.A1;
      c.V0 = 255u;
      mem.WriteU32(((uint)(c.SP + 84)), (uint)(c.RA));
      // Enters at the loop test, so a list that starts with 255 returns 0.
      goto L2;
      L0:
      Interrupts.Poll(c, m);
      // Each pass shifts the mask left first, leaving bit 0 for this pair. A nonzero flag adds dx
      // to the point's x, and zero subtracts it.
      if (c.V0 == 0){
        c.S1 = (uint)((c.S1 << 1));
      } else {
        c.S1 = (uint)((c.S1 << 1));
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(((uint)((c.V0 - 15432))));
        c.V0 = mem.ReadU16(((uint)(c.V0 + 2)));
        c.S0 = (uint)((c.S0 + 2u));
        c.V0 = (uint)((c.V0 + c.A0));
        goto L1;
      }
      c.V0 = 2147942400u;
      c.V0 = mem.ReadU32(((uint)((c.V0 - 15432))));
      c.V1 = mem.ReadU16(((uint)(c.S0)));
      c.V0 = mem.ReadU16(((uint)(c.V0 + 2)));
      c.S0 = (uint)((c.S0 + 2u));
      c.V0 = (uint)((c.V0 - c.V1));
      L1:
      c.A0 = c.V0;
      c.A0 = (uint)((c.A0 << 16));
      c.A0 = (uint)(((uint)(((int)c.A0) >> 16)));
      c.V0 = 2147942400u;
      c.V0 = mem.ReadU32(((uint)((c.V0 - 15432))));
      c.A2 = (uint)((c.SP + 16u));
      c.A1 = mem.ReadU16(((uint)(c.V0 + 6)));
      c.V0 = mem.ReadU16(((uint)(c.S0)));
      c.A3 = 0u;
      c.A1 = (uint)((c.A1 + c.V0));
      c.A1 = (uint)((c.A1 << 16));
      c.V0 = 2147745792u;
      // The test routine's address is read from 2147745792 − 14404 and called through Dispatcher.
      c.V0 = mem.ReadU32(((uint)((c.V0 - 14404))));
      c.A1 = (uint)(((uint)(((int)c.A1) >> 16)));
      c.RA = 2149317104u;
      Dispatcher.Call(c, m, (uint)(c.V0));
      // Bit 0 of the output word marks a hit and sets bit 0 of the mask.
      c.V0 = mem.ReadU32(((uint)(c.SP + 16)));
      c.V0 = (uint)((c.V0 & 1u));
      if (c.V0 == 0){
        c.S0 = (uint)((c.S0 + 2u));
      } else {
        c.S0 = (uint)((c.S0 + 2u));
        c.S1 = (uint)((c.S1 | 1u));
      }
      c.V0 = 255u;
      L2:
      c.V1 = (uint)(((uint)(((int)((short)(mem.ReadU16(((uint)(c.S0))))))) & 4294967295u));
      c.A0 = mem.ReadU16(((uint)(c.S0)));
      if (c.V1 != c.V0) {
        c.V0 = (uint)((c.S2 & 255u));
        goto L0;
      }
      c.V0 = (uint)((c.S2 & 255u));
      // Only the low 8 bits are returned, so with more than eight pairs the earliest results fall
      // off. For example, hits on pairs 1 and 3 of three build the mask 1, then 2, then 5.
      c.V0 = (uint)((c.S1 & 255u));
      c.RA = mem.ReadU32(((uint)(c.SP + 84)));
      c.S2 = mem.ReadU32(((uint)(c.SP + 80)));
      c.S1 = mem.ReadU32(((uint)(c.SP + 76)));
      c.S0 = mem.ReadU32(((uint)(c.SP + 72)));
      c.SP = (uint)(c.SP + 88);
    }
    /// <summary>
    /// Follows an owner entity whose address is stored at +128. Step 0 initializes the entity from
    /// 2149056512 + 2140 and saves the owner's halfword +38 at +140. Steps 0 and 1 then run a byte
    /// timer that spawns a child on every sixth call, copy the owner's coordinates, and destroy
    /// this entity once the owner's +38 value changes. Other steps do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_no2(CpuContext c, IMemory m) {
      PSMemory mem = (PSMemory)m;
      c.SP = (uint)(c.SP - 32);
      mem.WriteU32(((uint)(c.SP + 16)), (uint)(c.S0));
      c.S0 = c.A0;
      mem.WriteU32(((uint)(c.SP + 24)), (uint)(c.RA));
      mem.WriteU32(((uint)(c.SP + 20)), (uint)(c.S1));
      c.V1 = mem.ReadU16(((uint)(c.S0 + 44)));
      if (c.V1 == 0){
        c.V0 = 1u;
      } else {
        c.V0 = 1u;
        if (c.V1 != c.V0) {
          goto L1;
        }
        goto L0;
      }
      c.A0 = 2149056512u;
      c.A0 = (uint)(((uint)((c.A0 + 2140))));
      c.RA = 2149317248u;
      InitializeEntity_no2(c, m);
      c.V0 = mem.ReadU32(((uint)(c.S0 + 128)));
      c.V0 = mem.ReadU16(((uint)(c.V0 + 38)));
      mem.WriteU16(((uint)(c.S0 + 140)), (ushort)(c.V0));
      L0:
      c.V0 = mem.ReadU8(((uint)(c.S0 + 124)));
      c.V1 = (uint)((c.V0 + 1u));
      c.V0 = (uint)(((uint)((c.V0 < 5u ? 1 : 0))));
      if (c.V0 != 0){
        mem.WriteU8(((uint)(c.S0 + 124)), (byte)(c.V1));
      } else {
        mem.WriteU8(((uint)(c.S0 + 124)), (byte)(c.V1));
        // Calls the routine at the fixed address 2149303196 with A0 = 2148007936 − 10152 and A1 =
        // 6016 past it. A zero result means no child is set up.
        c.A0 = 2148007936u;
        c.A0 = (uint)(((uint)((c.A0 - 10152))));
        c.A1 = (uint)((c.A0 + 6016u));
        c.RA = 2149317308u;
        Dispatcher.Call(c, m, (uint)(2149303196u));
        c.S1 = c.V0;
        if (c.S1 == 0){
          c.A0 = 2u;
        } else {
          // The child at S1 is set up from this entity with CreateEntityFromEntity_no2 (A0 = 2).
          // It then gets 2 at +38, an address at +40 built from the same 2149318656 base as
          // EntityHeartDrop_no2's handler addresses, and this entity's +48 parameter.
          c.A0 = 2u;
          c.A1 = c.S0;
          c.A2 = c.S1;
          c.RA = 2149317332u;
          CreateEntityFromEntity_no2(c, m);
          c.V0 = 2u;
          mem.WriteU16(((uint)(c.S1 + 38)), (ushort)(c.V0));
          c.V0 = 2149318656u;
          c.V0 = (uint)(((uint)((c.V0 - 8768))));
          mem.WriteU32(((uint)(c.S1 + 40)), (uint)(c.V0));
          c.V0 = mem.ReadU16(((uint)(c.S0 + 48)));
          mem.WriteU16(((uint)(c.S1 + 48)), (ushort)(c.V0));
        }
        mem.WriteU8(((uint)(c.S0 + 124)), (byte)(0u));
      }
      // Copies the owner's +2 and +6 on every call, so this entity stays at the owner's
      // coordinates.
      c.V0 = mem.ReadU32(((uint)(c.S0 + 128)));
      c.V1 = mem.ReadU32(((uint)(c.S0 + 128)));
      c.V0 = mem.ReadU16(((uint)(c.V0 + 2)));
      mem.WriteU16(((uint)(c.S0 + 2)), (ushort)(c.V0));
      c.V0 = mem.ReadU16(((uint)(c.V1 + 6)));
      c.V1 = mem.ReadU32(((uint)(c.S0 + 128)));
      mem.WriteU16(((uint)(c.S0 + 6)), (ushort)(c.V0));
      c.V1 = mem.ReadU16(((uint)(c.V1 + 38)));
      c.V0 = mem.ReadU16(((uint)(c.S0 + 140)));
      // A change in the owner's +38 halfword since step 0 destroys this entity.
      if (c.V1 != c.V0) {
        c.A0 = c.S0;
        c.RA = 2149317428u;
        DestroyEntity_no2(c, m);
      }
      L1:
      c.RA = mem.ReadU32(((uint)(c.SP + 24)));
      c.S1 = mem.ReadU32(((uint)(c.SP + 20)));
      c.S0 = mem.ReadU32(((uint)(c.SP + 16)));
      c.SP = (uint)(c.SP + 32);
    }
  }
}
