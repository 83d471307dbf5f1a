/*
 * Runs one frame of a state machine for the entity passed in A0. The state lives in the entity
 * itself: a step at +44, a substep at +46, a countdown at +128 and two fade levels at +144 and
 * +146. Step 0 gets a chain of linked 52-byte records through an indirect call and lays them out.
 * Steps 1 to 3 then open, fade, scatter, dissolve and collapse those records over many calls. The
 * records are reached only through the next pointer at offset 0, so each saved pointer (+124,
 * +132, +136, +140) names a fixed position in that chain. Calls that end at L15 print the step and
 * substep with FntPrint.
 */
#pragma warning disable CS8952
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_rnz0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStageNamePopup_rnz0(CpuContext c, IMemory m) {
    var ram = (PSMemory)m;
    // EntityStageNamePopup
    c.SP -= 168u;
    // S2 must be stored before the next line overwrites it with the entity pointer; the six slots
    // at SP+144..164 are read back from the same offsets at L16.
    ram.WriteU32(c.SP + 152u, c.S2);
    c.S2 = c.A0;
    ram.WriteU32(c.SP + 164u, c.RA);
    ram.WriteU32(c.SP + 160u, c.S4);
    ram.WriteU32(c.SP + 156u, c.S3);
    ram.WriteU32(c.SP + 148u, c.S1);
    ram.WriteU32(c.SP + 144u, c.S0);
    // The step at +44 picks the branch. A value of 1 skips the block and reaches the substep table
    // below. Inside the block, 0 goes to setup at L0, 2 to the countdown at L7 and 3 to L8; any
    // other value only prints. A2 = 1 and, on the later paths, A1 = 2 and V0 = 3 are still held
    // when L8 runs its own compares.
    c.A0 = ram.ReadU16(c.S2 + 44u);
    c.A2 = 1u;
    if (c.A0 == c.A2) {
      c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
    } else {
      c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
      if (c.V0 == 0u) {
        c.A1 = 2u;
      } else {
        c.A1 = 2u;
        if (c.A0 != 0u) {
          goto L15;
        }
        goto L0;
      }
      if (c.A0 == c.A1) {
        c.V0 = 3u;
        goto L7;
      }
      c.V0 = 3u;
      if (c.A0 != c.V0) {
        goto L15;
      }
      goto L8;
      L0:
      c.V0 = 2148073472u;
      c.V0 = ram.ReadU32(c.V0 + 30996u);
      if (c.V0 != 0u) {
        goto L14;
      }
      c.V0 = 2147745792u;
      c.V0 = ram.ReadU8(c.V0 - 16914u);
      if (c.V0 != 0u) {
        goto L14;
      }
      c.A0 = 2149056512u;
      c.A0 = c.A0 + 2484u;
      c.RA = 2149278784u;
      InitializeEntity_rnz0(c, m);
      // Makes an indirect call through a word loaded from a global, with A0 = 4 and A1 = 87. The
      // result is sign-extended from 16 bits, so 0xFFFF becomes -1, which ends setup at L14.
      c.A0 = 4u;
      c.V0 = 2147745792u;
      c.V0 = ram.ReadU32(c.V0 - 14408u);
      c.A1 = 87u;
      c.RA = 2149278808u;
      Dispatcher.Call(c, m, c.V0);
      c.V0 <<= 16;
      c.A0 = (uint)((int)c.V0 >> 16);
      c.V0 = uint.MaxValue;
      if (c.A0 == c.V0) {
        c.V0 = c.A0 << 1;
        goto L14;
      }
      // Scales the index by 52 with shifts and adds: 2i+i = 3i, shifted left 2 gives 12i, adding i
      // gives 13i, shifted left 2 gives 52i. Index 3 gives 156 bytes past the table base, and that
      // address becomes the head of the node chain.
      c.V0 = c.A0 << 1;
      c.V0 = c.V0 + c.A0;
      c.V0 <<= 2;
      c.V0 = c.V0 + c.A0;
      c.V0 <<= 2;
      c.V1 = 2148007936u;
      c.V1 = c.V1 + 28652u;
      c.S0 = c.V0 + c.V1;
      // Keeps the index at +100 and the head at +124, and sets bit 23 (value 8388608) in the word
      // at +52.
      c.V0 = ram.ReadU32(c.S2 + 52u);
      c.V1 = 8388608u;
      ram.WriteU32(c.S2 + 100u, c.A0);
      ram.WriteU32(c.S2 + 124u, c.S0);
      c.V0 = c.V0 | c.V1;
      // A null head skips the walk. Otherwise each node up to a zero next pointer gets 8 in its
      // +50 halfword.
      if (c.S0 == 0u) {
        ram.WriteU32(c.S2 + 52u, c.V0);
      } else {
        ram.WriteU32(c.S2 + 52u, c.V0);
        c.V0 = 8u;
        do {
          Interrupts.Poll(c, m);
          ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V0);
          c.S0 = ram.ReadU32(c.S0);
        } while (c.S0 != 0u);
      }
      // Lays out nodes 1 to 4, two per pass over two passes. The first node of a pair spans
      // 12..128 at +8/+32 and +20/+44, with bytes 4 and 120 at +12/+36 and +24/+48 and bytes 0 and
      // 40 at +13/+25 and +37/+49. The second spans 128..244 with bytes 8/124 and 64/104. Both use
      // 157 and 197 at +10/+22 and +34/+46. +38 gets 192-S1: 192 on pass one, 191 on pass two.
      c.S0 = ram.ReadU32(c.S2 + 124u);
      c.S1 = 0u;
      c.S3 = 17u;
      c.T7 = 415u;
      c.T2 = 4u;
      c.T1 = 120u;
      c.T0 = 40u;
      c.A3 = 12u;
      c.A2 = 157u;
      c.A1 = 128u;
      c.A0 = 197u;
      c.V1 = 8u;
      c.V0 = 192u;
      while (true) {
        Interrupts.Poll(c, m);
        c.V0 = c.V0 - c.S1;
        c.S1 = c.S1 + 1u;
        c.T4 = 124u;
        c.T6 = 64u;
        c.T3 = 104u;
        ram.WriteU16(c.S0 + 26u, (ushort)(uint)c.S3);
        ram.WriteU16(c.S0 + 14u, (ushort)(uint)c.T7);
        ram.WriteU8(c.S0 + 36u, (byte)(uint)c.T2);
        ram.WriteU8(c.S0 + 12u, (byte)(uint)c.T2);
        ram.WriteU8(c.S0 + 48u, (byte)(uint)c.T1);
        ram.WriteU8(c.S0 + 24u, (byte)(uint)c.T1);
        ram.WriteU8(c.S0 + 25u, 0);
        ram.WriteU8(c.S0 + 13u, 0);
        ram.WriteU8(c.S0 + 49u, (byte)(uint)c.T0);
        ram.WriteU8(c.S0 + 37u, (byte)(uint)c.T0);
        ram.WriteU16(c.S0 + 8u, (ushort)(uint)c.A3);
        ram.WriteU16(c.S0 + 32u, (ushort)(uint)c.A3);
        ram.WriteU16(c.S0 + 10u, (ushort)(uint)c.A2);
        ram.WriteU16(c.S0 + 22u, (ushort)(uint)c.A2);
        ram.WriteU16(c.S0 + 20u, (ushort)(uint)c.A1);
        ram.WriteU16(c.S0 + 44u, (ushort)(uint)c.A1);
        ram.WriteU16(c.S0 + 34u, (ushort)(uint)c.A0);
        ram.WriteU16(c.S0 + 46u, (ushort)(uint)c.A0);
        ram.WriteU16(c.S0 + 38u, (ushort)(uint)c.V0);
        ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V1);
        c.S0 = ram.ReadU32(c.S0);
        // T3, T4, T5 and T6 keep the values 104, 124, 244 and 64 after the loop, and nodes 6 and 7
        // below are written from them.
        c.T5 = 244u;
        ram.WriteU16(c.S0 + 26u, (ushort)(uint)c.S3);
        ram.WriteU16(c.S0 + 14u, (ushort)(uint)c.T7);
        ram.WriteU8(c.S0 + 36u, (byte)(uint)c.V1);
        ram.WriteU8(c.S0 + 12u, (byte)(uint)c.V1);
        ram.WriteU8(c.S0 + 48u, (byte)(uint)c.T4);
        ram.WriteU8(c.S0 + 24u, (byte)(uint)c.T4);
        ram.WriteU8(c.S0 + 25u, (byte)(uint)c.T6);
        ram.WriteU8(c.S0 + 13u, (byte)(uint)c.T6);
        ram.WriteU8(c.S0 + 49u, (byte)(uint)c.T3);
        ram.WriteU8(c.S0 + 37u, (byte)(uint)c.T3);
        ram.WriteU16(c.S0 + 8u, (ushort)(uint)c.A1);
        ram.WriteU16(c.S0 + 32u, (ushort)(uint)c.A1);
        ram.WriteU16(c.S0 + 10u, (ushort)(uint)c.A2);
        ram.WriteU16(c.S0 + 38u, (ushort)(uint)c.V0);
        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
        ram.WriteU16(c.S0 + 22u, (ushort)(uint)c.A2);
        ram.WriteU16(c.S0 + 20u, (ushort)(uint)c.T5);
        ram.WriteU16(c.S0 + 44u, (ushort)(uint)c.T5);
        ram.WriteU16(c.S0 + 34u, (ushort)(uint)c.A0);
        ram.WriteU16(c.S0 + 46u, (ushort)(uint)c.A0);
        ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V1);
        c.S0 = ram.ReadU32(c.S0);
        if (c.V0 == 0u) {
          break;
        }
        c.V0 = 192u;
      }
      c.V0 = 192u;
      c.S1 = 0u;
      c.T8 = 17u;
      c.S4 = 415u;
      c.T2 = 17u;
      c.A2 = 413u;
      c.V0 = 4u;
      // Node 5 is saved at +136. Node 5 and node 6 repeat the layout of nodes 1 and 2, but with
      // 413 at +14 and a fixed 191 at +38.
      ram.WriteU32(c.S2 + 136u, c.S0);
      ram.WriteU8(c.S0 + 36u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 12u, (byte)(uint)c.V0);
      c.V0 = 120u;
      c.T1 = 40u;
      c.A1 = 12u;
      c.A0 = 157u;
      ram.WriteU8(c.S0 + 48u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 24u, (byte)(uint)c.V0);
      c.V0 = 128u;
      c.V1 = 197u;
      c.T0 = 191u;
      c.A3 = 8u;
      ram.WriteU16(c.S0 + 26u, (ushort)(uint)c.T2);
      ram.WriteU16(c.S0 + 14u, (ushort)(uint)c.A2);
      ram.WriteU8(c.S0 + 25u, 0);
      ram.WriteU8(c.S0 + 13u, 0);
      ram.WriteU8(c.S0 + 49u, (byte)(uint)c.T1);
      ram.WriteU8(c.S0 + 37u, (byte)(uint)c.T1);
      ram.WriteU16(c.S0 + 8u, (ushort)(uint)c.A1);
      ram.WriteU16(c.S0 + 32u, (ushort)(uint)c.A1);
      ram.WriteU16(c.S0 + 10u, (ushort)(uint)c.A0);
      ram.WriteU16(c.S0 + 22u, (ushort)(uint)c.A0);
      ram.WriteU16(c.S0 + 20u, (ushort)(uint)c.V0);
      ram.WriteU16(c.S0 + 44u, (ushort)(uint)c.V0);
      ram.WriteU16(c.S0 + 34u, (ushort)(uint)c.V1);
      ram.WriteU16(c.S0 + 46u, (ushort)(uint)c.V1);
      ram.WriteU16(c.S0 + 38u, (ushort)(uint)c.T0);
      ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.A3);
      c.S0 = ram.ReadU32(c.S0);
      c.T7 = 12u;
      ram.WriteU16(c.S0 + 14u, (ushort)(uint)c.A2);
      c.A2 = 8u;
      ram.WriteU16(c.S0 + 26u, (ushort)(uint)c.T2);
      ram.WriteU8(c.S0 + 36u, (byte)(uint)c.A2);
      ram.WriteU8(c.S0 + 12u, (byte)(uint)c.A2);
      ram.WriteU8(c.S0 + 48u, (byte)(uint)c.T4);
      ram.WriteU8(c.S0 + 24u, (byte)(uint)c.T4);
      ram.WriteU8(c.S0 + 25u, (byte)(uint)c.T6);
      ram.WriteU8(c.S0 + 13u, (byte)(uint)c.T6);
      ram.WriteU8(c.S0 + 49u, (byte)(uint)c.T3);
      ram.WriteU8(c.S0 + 37u, (byte)(uint)c.T3);
      ram.WriteU16(c.S0 + 8u, (ushort)(uint)c.V0);
      ram.WriteU16(c.S0 + 32u, (ushort)(uint)c.V0);
      ram.WriteU16(c.S0 + 10u, (ushort)(uint)c.A0);
      ram.WriteU16(c.S0 + 22u, (ushort)(uint)c.A0);
      ram.WriteU16(c.S0 + 20u, (ushort)(uint)c.T5);
      ram.WriteU16(c.S0 + 44u, (ushort)(uint)c.T5);
      ram.WriteU16(c.S0 + 34u, (ushort)(uint)c.V1);
      ram.WriteU16(c.S0 + 46u, (ushort)(uint)c.V1);
      ram.WriteU16(c.S0 + 38u, (ushort)(uint)c.T0);
      ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.A3);
      c.S0 = ram.ReadU32(c.S0);
      // Node 7 is saved at +132. It spans 12..244 at +8/+32 and +20/+44, and 155..199 at +10/+22
      // and +34/+46. It also gets 3 at +7, 351 at +14, 26 at +26, 176 at +38 and 29 at +50.
      c.S3 = 128u;
      ram.WriteU32(c.S2 + 132u, c.S0);
      ram.WriteU8(c.S0 + 12u, 0);
      // The byte is written and then read straight back, so the same value (0 here, and 64 from
      // +24 below) can later be stored at +36 and +48.
      c.V1 = ram.ReadU8(c.S0 + 12u);
      c.A3 = 4u;
      ram.WriteU8(c.S0 + 24u, (byte)(uint)c.T6);
      c.A0 = ram.ReadU8(c.S0 + 24u);
      c.V0 = 3u;
      ram.WriteU8(c.S0 + 7u, (byte)(uint)c.V0);
      c.V0 = 26u;
      ram.WriteU16(c.S0 + 26u, (ushort)(uint)c.V0);
      c.V0 = 351u;
      ram.WriteU16(c.S0 + 14u, (ushort)(uint)c.V0);
      c.V0 = 192u;
      ram.WriteU8(c.S0 + 13u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 25u, (byte)(uint)c.V0);
      c.V0 = 255u;
      ram.WriteU8(c.S0 + 37u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 49u, (byte)(uint)c.V0);
      c.V0 = 155u;
      ram.WriteU16(c.S0 + 10u, (ushort)(uint)c.V0);
      ram.WriteU16(c.S0 + 22u, (ushort)(uint)c.V0);
      c.V0 = 199u;
      ram.WriteU16(c.S0 + 34u, (ushort)(uint)c.V0);
      ram.WriteU16(c.S0 + 46u, (ushort)(uint)c.V0);
      c.V0 = 16u;
      ram.WriteU16(c.S0 + 8u, (ushort)(uint)c.A1);
      ram.WriteU16(c.S0 + 32u, (ushort)(uint)c.A1);
      ram.WriteU16(c.S0 + 20u, (ushort)(uint)c.T5);
      ram.WriteU16(c.S0 + 44u, (ushort)(uint)c.T5);
      ram.WriteU8(c.S0 + 4u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 5u, (byte)(uint)c.T1);
      ram.WriteU8(c.S0 + 36u, (byte)(uint)c.V1);
      ram.WriteU8(c.S0 + 48u, (byte)(uint)c.A0);
      ram.WriteU8(c.S0 + 6u, 0);
      // +4..+6 are filled and then read as one word, so +16 gets the same four bytes as +4..+7,
      // including the 3 at +7. In the same way, the word at +28..+31 is copied to +40 once
      // +28..+30 are set.
      c.V1 = ram.ReadU32(c.S0 + 4u);
      c.V0 = 56u;
      ram.WriteU8(c.S0 + 28u, (byte)(uint)c.A2);
      ram.WriteU8(c.S0 + 29u, 0);
      ram.WriteU8(c.S0 + 30u, (byte)(uint)c.V0);
      c.A0 = ram.ReadU32(c.S0 + 28u);
      c.V0 = 176u;
      ram.WriteU16(c.S0 + 38u, (ushort)(uint)c.V0);
      c.V0 = 29u;
      ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V0);
      ram.WriteU32(c.S0 + 16u, c.V1);
      ram.WriteU32(c.S0 + 40u, c.A0);
      c.S0 = ram.ReadU32(c.S0);
      c.A2 = 120u;
      // Every node after node 7 is a strip, and the first strip is saved at +140.
      ram.WriteU32(c.S2 + 140u, c.S0);
      c.V1 = c.S1 + 157u;
      // Builds 40 one-row strips over the left half. Strip i covers 157+i..158+i at +10/+22 and
      // +34/+46, and byte values i..i+1 at +13/+25 and +37/+49. It spans 12..128 with bytes
      // 4..120, gets 120,120,168 at +4..+6, and that word is copied to +16, +28 and +40. Strip 0
      // covers 157..158 and strip 39 covers 196..197. The loop exits once S1 reaches 40.
      while (true) {
        Interrupts.Poll(c, m);
        c.A0 = c.S1 + 158u;
        c.A1 = c.S1;
        c.V0 = c.S1 + 1u;
        c.S1 = c.V0;
        c.V0 = c.S1;
        ram.WriteU8(c.S0 + 49u, (byte)(uint)c.V0);
        ram.WriteU8(c.S0 + 37u, (byte)(uint)c.V0);
        c.V0 = 168u;
        ram.WriteU16(c.S0 + 10u, (ushort)(uint)c.V1);
        ram.WriteU16(c.S0 + 22u, (ushort)(uint)c.V1);
        ram.WriteU8(c.S0 + 4u, (byte)(uint)c.A2);
        ram.WriteU8(c.S0 + 5u, (byte)(uint)c.A2);
        ram.WriteU8(c.S0 + 6u, (byte)(uint)c.V0);
        c.V1 = ram.ReadU32(c.S0 + 4u);
        ram.WriteU16(c.S0 + 34u, (ushort)(uint)c.A0);
        ram.WriteU16(c.S0 + 46u, (ushort)(uint)c.A0);
        c.A0 = ram.ReadU32(c.S0 + 4u);
        ram.WriteU8(c.S0 + 25u, (byte)(uint)c.A1);
        ram.WriteU8(c.S0 + 13u, (byte)(uint)c.A1);
        c.A1 = ram.ReadU32(c.S0 + 4u);
        c.V0 = 192u;
        ram.WriteU16(c.S0 + 38u, (ushort)(uint)c.V0);
        c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
        ram.WriteU16(c.S0 + 26u, (ushort)(uint)c.T8);
        ram.WriteU16(c.S0 + 14u, (ushort)(uint)c.S4);
        ram.WriteU16(c.S0 + 8u, (ushort)(uint)c.T7);
        ram.WriteU16(c.S0 + 32u, (ushort)(uint)c.T7);
        ram.WriteU16(c.S0 + 20u, (ushort)(uint)c.S3);
        ram.WriteU16(c.S0 + 44u, (ushort)(uint)c.S3);
        ram.WriteU8(c.S0 + 12u, (byte)(uint)c.A3);
        ram.WriteU8(c.S0 + 36u, (byte)(uint)c.A3);
        ram.WriteU8(c.S0 + 48u, (byte)(uint)c.A2);
        ram.WriteU8(c.S0 + 24u, (byte)(uint)c.A2);
        ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.T7);
        ram.WriteU32(c.S0 + 16u, c.V1);
        ram.WriteU32(c.S0 + 28u, c.A0);
        ram.WriteU32(c.S0 + 40u, c.A1);
        c.S0 = ram.ReadU32(c.S0);
        if (c.V0 == 0u) {
          break;
        }
        c.V1 = c.S1 + 157u;
      }
      c.V1 = c.S1 + 157u;
      // A second run of 40 strips slices the right half the same way: 128..244 across, bytes
      // 8..124, row bytes 64+i..65+i, and 12 in +50.
      c.S1 = 0u;
      c.T4 = 17u;
      c.T3 = 128u;
      c.T2 = 244u;
      c.T1 = 8u;
      c.T0 = 124u;
      c.A3 = 120u;
      c.V1 = c.S1 + 157u;
      while (true) {
        Interrupts.Poll(c, m);
        c.A0 = c.S1 + 158u;
        c.A1 = c.S1 + 64u;
        c.V0 = 415u;
        ram.WriteU16(c.S0 + 14u, (ushort)(uint)c.V0);
        c.V0 = 168u;
        ram.WriteU16(c.S0 + 10u, (ushort)(uint)c.V1);
        ram.WriteU16(c.S0 + 22u, (ushort)(uint)c.V1);
        ram.WriteU8(c.S0 + 4u, (byte)(uint)c.A3);
        ram.WriteU8(c.S0 + 5u, (byte)(uint)c.A3);
        ram.WriteU8(c.S0 + 6u, (byte)(uint)c.V0);
        c.V1 = ram.ReadU32(c.S0 + 4u);
        c.A2 = c.S1 + 65u;
        ram.WriteU16(c.S0 + 34u, (ushort)(uint)c.A0);
        ram.WriteU16(c.S0 + 46u, (ushort)(uint)c.A0);
        c.A0 = ram.ReadU32(c.S0 + 4u);
        c.S1 = c.S1 + 1u;
        ram.WriteU8(c.S0 + 25u, (byte)(uint)c.A1);
        ram.WriteU8(c.S0 + 13u, (byte)(uint)c.A1);
        c.A1 = ram.ReadU32(c.S0 + 4u);
        c.V0 = 192u;
        ram.WriteU16(c.S0 + 38u, (ushort)(uint)c.V0);
        c.V0 = 12u;
        ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V0);
        c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
        ram.WriteU16(c.S0 + 26u, (ushort)(uint)c.T4);
        ram.WriteU16(c.S0 + 8u, (ushort)(uint)c.T3);
        ram.WriteU16(c.S0 + 32u, (ushort)(uint)c.T3);
        ram.WriteU16(c.S0 + 20u, (ushort)(uint)c.T2);
        ram.WriteU16(c.S0 + 44u, (ushort)(uint)c.T2);
        ram.WriteU8(c.S0 + 12u, (byte)(uint)c.T1);
        ram.WriteU8(c.S0 + 36u, (byte)(uint)c.T1);
        ram.WriteU8(c.S0 + 48u, (byte)(uint)c.T0);
        ram.WriteU8(c.S0 + 24u, (byte)(uint)c.T0);
        ram.WriteU8(c.S0 + 49u, (byte)(uint)c.A2);
        ram.WriteU8(c.S0 + 37u, (byte)(uint)c.A2);
        ram.WriteU32(c.S0 + 16u, c.V1);
        ram.WriteU32(c.S0 + 28u, c.A0);
        ram.WriteU32(c.S0 + 40u, c.A1);
        c.S0 = ram.ReadU32(c.S0);
        if (c.V0 == 0u) {
          break;
        }
        c.V1 = c.S1 + 157u;
      }
      c.V1 = c.S1 + 157u;
      // Arms a 32-call countdown for substep 0. The step is not changed here, so control continues
      // straight into the substep dispatch in this same call.
      c.V0 = 32u;
      ram.WriteU32(c.S2 + 128u, c.V0);
    }
    // Substeps 0 to 4 are looked up in a table of addresses at a fixed location, indexed by
    // substep times 4. The unsigned compare sends 5 and above to the print at L15.
    c.V1 = ram.ReadU16(c.S2 + 46u);
    c.V0 = c.V1 < 5u ? 1u : 0u;
    if (c.V0 == 0u) {
      c.V0 = c.V1 << 2;
      goto L15;
    }
    c.V0 = c.V1 << 2;
    c.At = 2149253120u;
    c.At += c.V0;
    c.V0 = ram.ReadU32(c.At - 21232u);
    // Each address that may come out of the table is matched to one of the handlers below.
    switch (c.V0) {
      case 2149280012u: goto L1;
      case 2149280092u: goto L2;
      case 2149280244u: goto L3;
      case 2149280388u: goto L4;
      case 2149280764u: goto L6;
      default: Dispatcher.Call(c, m, c.V0); break;
    }
    return;
    L1:
    c.V0 = ram.ReadU32(c.S2 + 128u);
    if (c.V0 == 0u) {
      c.V0 = c.V0 - 1u;
    } else {
      c.V0 = c.V0 - 1u;
      ram.WriteU32(c.S2 + 128u, c.V0);
      goto L15;
    }
    // Collapses all four coordinate pairs of node 7 onto the single point 128,177 and sets 21 in
    // +50 before advancing the substep.
    c.S0 = ram.ReadU32(c.S2 + 132u);
    c.V0 = 128u;
    ram.WriteU16(c.S0 + 32u, (ushort)(uint)c.V0);
    ram.WriteU16(c.S0 + 8u, (ushort)(uint)c.V0);
    ram.WriteU16(c.S0 + 44u, (ushort)(uint)c.V0);
    ram.WriteU16(c.S0 + 20u, (ushort)(uint)c.V0);
    c.V0 = 177u;
    ram.WriteU16(c.S0 + 22u, (ushort)(uint)c.V0);
    ram.WriteU16(c.S0 + 10u, (ushort)(uint)c.V0);
    ram.WriteU16(c.S0 + 46u, (ushort)(uint)c.V0);
    ram.WriteU16(c.S0 + 34u, (ushort)(uint)c.V0);
    c.V0 = 21u;
    ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V0);
    goto L11;
    L2:
    c.S0 = ram.ReadU32(c.S2 + 132u);
    c.V0 = (uint)(short)ram.ReadU16(c.S0 + 10u);
    c.V1 = c.V0;
    c.V0 = (uint)((int)c.V0 < 156 ? 1 : 0);
    if (c.V0 != 0u) {
      c.A0 = 0u;
    } else {
      c.A0 = 0u;
      c.A0 = 1u;
      c.V0 = ram.ReadU16(c.S0 + 34u);
      c.V1 = c.V1 - 4u;
      ram.WriteU16(c.S0 + 10u, (ushort)(uint)c.V1);
      ram.WriteU16(c.S0 + 22u, (ushort)(uint)c.V1);
      c.V0 = c.V0 + 4u;
      ram.WriteU16(c.S0 + 34u, (ushort)(uint)c.V0);
      ram.WriteU16(c.S0 + 46u, (ushort)(uint)c.V0);
    }
    // While +8 is at least 13, +8/+32 drop by 8 and +20/+44 rise by 8: 128 reaches 8 in 15 calls,
    // and 128 reaches 248. A0 records whether either axis moved.
    c.V0 = (uint)(short)ram.ReadU16(c.S0 + 8u);
    c.V1 = c.V0;
    c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
    if (c.V0 != 0u) {
      c.V0 = c.A0 & 255u;
    } else {
      c.V0 = c.A0 & 255u;
      c.A0 = c.A0 | 1u;
      c.V0 = ram.ReadU16(c.S0 + 20u);
      c.V1 = c.V1 - 8u;
      ram.WriteU16(c.S0 + 8u, (ushort)(uint)c.V1);
      ram.WriteU16(c.S0 + 32u, (ushort)(uint)c.V1);
      c.V0 = c.V0 + 8u;
      ram.WriteU16(c.S0 + 20u, (ushort)(uint)c.V0);
      ram.WriteU16(c.S0 + 44u, (ushort)(uint)c.V0);
      c.V0 = c.A0 & 255u;
    }
    // The substep only advances on a call where neither axis moved (the 16th). That call also
    // clears the countdown and both fade levels.
    if (c.V0 != 0u) {
      goto L15;
    }
    c.V0 = ram.ReadU16(c.S2 + 46u);
    ram.WriteU32(c.S2 + 128u, 0u);
    ram.WriteU16(c.S2 + 144u, 0);
    ram.WriteU16(c.S2 + 146u, 0);
    goto L12;
    L3:
    c.V0 = ram.ReadU16(c.S2 + 144u);
    c.V0 = c.V0 + 3u;
    ram.WriteU16(c.S2 + 144u, (ushort)(uint)c.V0);
    c.V0 <<= 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
    if (c.V0 != 0u) {
      c.S1 = 0u;
    } else {
      c.S1 = 0u;
      c.V0 = ram.ReadU16(c.S2 + 46u);
      c.V0 = c.V0 + 1u;
      ram.WriteU16(c.S2 + 46u, (ushort)(uint)c.V0);
    }
    // Writes the low byte of +144 into the twelve bytes at 4–6, 16–18, 28–30 and 40–42 of nodes 5
    // and 6, with 117 in their +50. The exit after the second node skips the +50 write to the next
    // node.
    c.S0 = ram.ReadU32(c.S2 + 136u);
    c.V1 = 117u;
    ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V1);
    while (true) {
      Interrupts.Poll(c, m);
      c.V0 = ram.ReadU8(c.S2 + 144u);
      c.S1 = c.S1 + 1u;
      ram.WriteU8(c.S0 + 42u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 41u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 40u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 30u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 29u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 28u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 18u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 17u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 16u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 6u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 5u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 4u, (byte)(uint)c.V0);
      c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
      c.S0 = ram.ReadU32(c.S0);
      if (c.V0 == 0u) {
        goto L15;
      }
      ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V1);
    }
    L4:
    c.V0 = ram.ReadU16(c.S2 + 144u);
    c.V0 = c.V0 - 2u;
    ram.WriteU16(c.S2 + 144u, (ushort)(uint)c.V0);
    c.V0 <<= 16;
    // Shifting the halfword into the top bits makes the sign test look at bit 15. So 1-2 = -1 is
    // caught and clamped to 0.
    if ((int)c.V0 >= 0) {
      c.S1 = 0u;
    } else {
      c.S1 = 0u;
      ram.WriteU16(c.S2 + 144u, 0);
    }
    c.S0 = ram.ReadU32(c.S2 + 136u);
    c.V1 = 53u;
    do {
      Interrupts.Poll(c, m);
      ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V1);
      c.V0 = ram.ReadU8(c.S2 + 144u);
      c.S1 = c.S1 + 1u;
      ram.WriteU8(c.S0 + 42u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 41u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 40u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 30u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 29u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 28u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 18u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 17u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 16u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 6u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 5u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 4u, (byte)(uint)c.V0);
      c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
      c.S0 = ram.ReadU32(c.S0);
    } while (c.V0 != 0u);
    // While +144 is nonzero, +146 mirrors it as 128-(+144), giving 1, 3, ... 127. Once +144 is 0,
    // +146 instead grows by 4: 127+4 = 131.
    c.V0 = (uint)(short)ram.ReadU16(c.S2 + 144u);
    if (c.V0 == 0u) {
      c.V1 = c.V0;
    } else {
      c.V1 = c.V0;
      c.V0 = 128u;
      c.V0 = c.V0 - c.V1;
      goto L5;
    }
    c.V0 = ram.ReadU16(c.S2 + 146u);
    c.V0 = c.V0 + 4u;
    L5:
    ram.WriteU16(c.S2 + 146u, (ushort)(uint)c.V0);
    // Reaching 128 or more clamps +146 to 128 and advances the substep. Starting from 129, this
    // happens on the 65th call.
    c.V0 = (uint)(short)ram.ReadU16(c.S2 + 146u);
    c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
    if (c.V0 != 0u) {
      c.S1 = 0u;
    } else {
      c.S1 = 0u;
      c.V0 = ram.ReadU16(c.S2 + 46u);
      c.V1 = 128u;
      ram.WriteU16(c.S2 + 146u, (ushort)(uint)c.V1);
      c.V0 = c.V0 + 1u;
      ram.WriteU16(c.S2 + 46u, (ushort)(uint)c.V0);
    }
    // Nodes 1 and 2 get 53 in +50 and the low byte of +146 in the same twelve bytes.
    c.S0 = ram.ReadU32(c.S2 + 124u);
    c.V1 = 53u;
    do {
      Interrupts.Poll(c, m);
      ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V1);
      c.V0 = ram.ReadU8(c.S2 + 146u);
      c.S1 = c.S1 + 1u;
      ram.WriteU8(c.S0 + 42u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 41u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 40u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 30u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 29u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 28u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 18u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 17u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 16u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 6u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 5u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 4u, (byte)(uint)c.V0);
      c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
      c.S0 = ram.ReadU32(c.S0);
    } while (c.V0 != 0u);
    // S0 has moved on to nodes 3 and 4, which get 21 in +50 and the same +146 byte.
    c.S1 = 0u;
    c.V1 = 21u;
    ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V1);
    while (true) {
      Interrupts.Poll(c, m);
      c.V0 = ram.ReadU8(c.S2 + 146u);
      c.S1 = c.S1 + 1u;
      ram.WriteU8(c.S0 + 42u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 41u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 40u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 30u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 29u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 28u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 18u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 17u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 16u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 6u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 5u, (byte)(uint)c.V0);
      ram.WriteU8(c.S0 + 4u, (byte)(uint)c.V0);
      c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
      c.S0 = ram.ReadU32(c.S0);
      if (c.V0 == 0u) {
        goto L15;
      }
      ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V1);
    }
    L6:
    c.S0 = ram.ReadU32(c.S2 + 136u);
    c.V0 = 8u;
    ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V0);
    c.V0 = 64u;
    ram.WriteU32(c.S2 + 128u, c.V0);
    c.V0 = 2u;
    ram.WriteU16(c.S2 + 44u, (ushort)(uint)c.V0);
    c.V0 = 1u;
    ram.WriteU16(c.S2 + 46u, 0);
    c.At = 2147745792u;
    ram.WriteU8(c.At - 16914u, (byte)(uint)c.V0);
    goto L15;
    L7:
    c.V0 = ram.ReadU32(c.S2 + 128u);
    c.V0 = c.V0 - 1u;
    if (c.V0 != 0u) {
      ram.WriteU32(c.S2 + 128u, c.V0);
      goto L15;
    }
    ram.WriteU32(c.S2 + 128u, c.V0);
    c.V0 = 3u;
    ram.WriteU16(c.S2 + 46u, 0);
    ram.WriteU16(c.S2 + 44u, (ushort)(uint)c.V0);
    goto L15;
    L8:
    c.V1 = ram.ReadU16(c.S2 + 46u);
    if (c.V1 == c.A2) {
      c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    } else {
      c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
      if (c.V0 != 0u) {
        if (c.V1 == 0u) {
          c.S1 = 0u;
          goto L9;
        }
        c.S1 = 0u;
        goto L15;
      }
      if (c.V1 == c.A1) {
        goto L10;
      }
      if (c.V1 != c.A0) {
        goto L15;
      }
      goto L13;
      L9:
      c.S0 = ram.ReadU32(c.S2 + 124u);
      c.S0 = ram.ReadU32(c.S0);
      c.V1 = 21u;
      c.S0 = ram.ReadU32(c.S0);
      do {
        Interrupts.Poll(c, m);
        ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V1);
        c.V0 = ram.ReadU8(c.S2 + 146u);
        c.S1 = c.S1 + 1u;
        ram.WriteU8(c.S0 + 42u, (byte)(uint)c.V0);
        ram.WriteU8(c.S0 + 41u, (byte)(uint)c.V0);
        ram.WriteU8(c.S0 + 40u, (byte)(uint)c.V0);
        ram.WriteU8(c.S0 + 30u, (byte)(uint)c.V0);
        ram.WriteU8(c.S0 + 29u, (byte)(uint)c.V0);
        ram.WriteU8(c.S0 + 28u, (byte)(uint)c.V0);
        ram.WriteU8(c.S0 + 18u, (byte)(uint)c.V0);
        ram.WriteU8(c.S0 + 17u, (byte)(uint)c.V0);
        ram.WriteU8(c.S0 + 16u, (byte)(uint)c.V0);
        ram.WriteU8(c.S0 + 6u, (byte)(uint)c.V0);
        ram.WriteU8(c.S0 + 5u, (byte)(uint)c.V0);
        ram.WriteU8(c.S0 + 4u, (byte)(uint)c.V0);
        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
        c.S0 = ram.ReadU32(c.S0);
      } while (c.V0 != 0u);
      // +146 drops by 4 after being written, so 128, 124 ... 0 are all shown. The 33rd call goes
      // to -4, which clamps to 0 and advances the substep.
      c.V0 = ram.ReadU16(c.S2 + 146u);
      c.V0 = c.V0 - 4u;
      ram.WriteU16(c.S2 + 146u, (ushort)(uint)c.V0);
      c.V0 <<= 16;
      if ((int)c.V0 >= 0) {
        goto L15;
      }
      c.V0 = ram.ReadU16(c.S2 + 46u);
      ram.WriteU16(c.S2 + 146u, 0);
      goto L12;
    }
    // S1 starts at 1, so the loop writes 8 to +50 of exactly four nodes (1 to 4) before S1 reaches
    // 4.
    c.S0 = ram.ReadU32(c.S2 + 124u);
    c.S1 = 0u;
    c.V1 = 8u;
    c.S1 = c.S1 + 1u;
    while (true) {
      Interrupts.Poll(c, m);
      c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
      ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V1);
      c.S0 = ram.ReadU32(c.S0);
      if (c.V0 == 0u) {
        break;
      }
      c.S1 = c.S1 + 1u;
    }
    c.S1 = c.S1 + 1u;
    // Four runs of 20 cover all 80 strips. Each strip gets 128 in +4..+6, that word copied to +16,
    // +28 and +40, the low two bits of Random's V0 in +31, 0 in +43, and 53 in +50.
    c.S0 = ram.ReadU32(c.S2 + 140u);
    c.S1 = 0u;
    c.S3 = 128u;
    c.S4 = 53u;
    c.A1 = c.S1 << 2;
    while (true) {
      Interrupts.Poll(c, m);
      ram.WriteU8(c.S0 + 4u, (byte)(uint)c.S3);
      ram.WriteU8(c.S0 + 5u, (byte)(uint)c.S3);
      ram.WriteU8(c.S0 + 6u, (byte)(uint)c.S3);
      c.V0 = ram.ReadU32(c.S0 + 4u);
      c.V1 = ram.ReadU32(c.S0 + 4u);
      c.A0 = ram.ReadU32(c.S0 + 4u);
      c.S1 = c.S1 + 1u;
      // +19, +31 and +43 must be written after the word copies at +16, +28 and +40, which would
      // otherwise overwrite them. In this run +19 = 4*i, giving 0, 4, ... 76.
      ram.WriteU32(c.S0 + 16u, c.V0);
      ram.WriteU32(c.S0 + 28u, c.V1);
      ram.WriteU32(c.S0 + 40u, c.A0);
      ram.WriteU8(c.S0 + 19u, (byte)(uint)c.A1);
      c.RA = 2149281160u;
      Random_rnz0(c, m);
      c.V0 = c.V0 & 3u;
      ram.WriteU8(c.S0 + 31u, (byte)(uint)c.V0);
      c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
      ram.WriteU8(c.S0 + 43u, 0);
      ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.S4);
      c.S0 = ram.ReadU32(c.S0);
      if (c.V0 == 0u) {
        break;
      }
      c.A1 = c.S1 << 2;
    }
    c.A1 = c.S1 << 2;
    // The next 20 strips count the other way: +19 = -(20-i)*4 as a byte, so i = 0 gives -80 (176)
    // and i = 19 gives -4 (252).
    c.S1 = 0u;
    c.S3 = 128u;
    c.V0 = 20u;
    while (true) {
      Interrupts.Poll(c, m);
      c.V0 = c.V0 - c.S1;
      c.S1 = c.S1 + 1u;
      c.V0 <<= 2;
      ram.WriteU8(c.S0 + 4u, (byte)(uint)c.S3);
      ram.WriteU8(c.S0 + 5u, (byte)(uint)c.S3);
      ram.WriteU8(c.S0 + 6u, (byte)(uint)c.S3);
      c.V1 = ram.ReadU32(c.S0 + 4u);
      c.A0 = ram.ReadU32(c.S0 + 4u);
      c.A1 = ram.ReadU32(c.S0 + 4u);
      c.V0 = 0u - c.V0;
      ram.WriteU32(c.S0 + 16u, c.V1);
      ram.WriteU32(c.S0 + 28u, c.A0);
      ram.WriteU32(c.S0 + 40u, c.A1);
      ram.WriteU8(c.S0 + 19u, (byte)(uint)c.V0);
      c.RA = 2149281264u;
      Random_rnz0(c, m);
      c.V0 = c.V0 & 3u;
      ram.WriteU8(c.S0 + 31u, (byte)(uint)c.V0);
      c.V0 = 53u;
      ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V0);
      c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
      ram.WriteU8(c.S0 + 43u, 0);
      c.S0 = ram.ReadU32(c.S0);
      if (c.V0 == 0u) {
        break;
      }
      c.V0 = 20u;
    }
    // Repeats the rising and falling runs for the second 40 strips, continuing from where S0
    // stopped.
    c.V0 = 20u;
    c.S1 = 0u;
    c.S3 = 128u;
    c.S4 = 53u;
    c.A1 = c.S1 << 2;
    while (true) {
      Interrupts.Poll(c, m);
      ram.WriteU8(c.S0 + 4u, (byte)(uint)c.S3);
      ram.WriteU8(c.S0 + 5u, (byte)(uint)c.S3);
      ram.WriteU8(c.S0 + 6u, (byte)(uint)c.S3);
      c.V0 = ram.ReadU32(c.S0 + 4u);
      c.V1 = ram.ReadU32(c.S0 + 4u);
      c.A0 = ram.ReadU32(c.S0 + 4u);
      c.S1 = c.S1 + 1u;
      ram.WriteU32(c.S0 + 16u, c.V0);
      ram.WriteU32(c.S0 + 28u, c.V1);
      ram.WriteU32(c.S0 + 40u, c.A0);
      ram.WriteU8(c.S0 + 19u, (byte)(uint)c.A1);
      c.RA = 2149281364u;
      Random_rnz0(c, m);
      c.V0 = c.V0 & 3u;
      ram.WriteU8(c.S0 + 31u, (byte)(uint)c.V0);
      c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
      ram.WriteU8(c.S0 + 43u, 0);
      ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.S4);
      c.S0 = ram.ReadU32(c.S0);
      if (c.V0 == 0u) {
        break;
      }
      c.A1 = c.S1 << 2;
    }
    c.A1 = c.S1 << 2;
    c.S1 = 0u;
    c.S3 = 128u;
    c.V0 = 20u;
    while (true) {
      Interrupts.Poll(c, m);
      c.V0 = c.V0 - c.S1;
      c.S1 = c.S1 + 1u;
      c.V0 <<= 2;
      ram.WriteU8(c.S0 + 4u, (byte)(uint)c.S3);
      ram.WriteU8(c.S0 + 5u, (byte)(uint)c.S3);
      ram.WriteU8(c.S0 + 6u, (byte)(uint)c.S3);
      c.V1 = ram.ReadU32(c.S0 + 4u);
      c.A0 = ram.ReadU32(c.S0 + 4u);
      c.A1 = ram.ReadU32(c.S0 + 4u);
      c.V0 = 0u - c.V0;
      ram.WriteU32(c.S0 + 16u, c.V1);
      ram.WriteU32(c.S0 + 28u, c.A0);
      ram.WriteU32(c.S0 + 40u, c.A1);
      ram.WriteU8(c.S0 + 19u, (byte)(uint)c.V0);
      c.RA = 2149281468u;
      Random_rnz0(c, m);
      c.V0 = c.V0 & 3u;
      ram.WriteU8(c.S0 + 31u, (byte)(uint)c.V0);
      c.V0 = 53u;
      ram.WriteU16(c.S0 + 50u, (ushort)(uint)c.V0);
      c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
      ram.WriteU8(c.S0 + 43u, 0);
      c.S0 = ram.ReadU32(c.S0);
      if (c.V0 == 0u) {
        break;
      }
      c.V0 = 20u;
    }
    c.V0 = 20u;
    // Arms a 112-call countdown for substep 2 and advances through L12 with the substep just read.
    c.V0 = ram.ReadU16(c.S2 + 46u);
    c.V1 = 112u;
    ram.WriteU32(c.S2 + 128u, c.V1);
    goto L12;
    L10:
    c.S0 = ram.ReadU32(c.S2 + 140u);
    if (c.S0 != 0u) {
      do {
        Interrupts.Poll(c, m);
        c.A0 = c.S0;
        c.RA = 2149281544u;
        StageNamePopupDissolver_rnz0(c, m);
        c.S0 = ram.ReadU32(c.S0);
      } while (c.S0 != 0u);
    }
    c.V0 = ram.ReadU32(c.S2 + 128u);
    c.V0 = c.V0 - 1u;
    if (c.V0 != 0u) {
      ram.WriteU32(c.S2 + 128u, c.V0);
      goto L15;
    }
    ram.WriteU32(c.S2 + 128u, c.V0);
    L11:
    c.V0 = ram.ReadU16(c.S2 + 46u);
    L12:
    c.V0 = c.V0 + 1u;
    ram.WriteU16(c.S2 + 46u, (ushort)(uint)c.V0);
    goto L15;
    L13:
    c.S0 = ram.ReadU32(c.S2 + 140u);
    if (c.S0 != 0u) {
      do {
        Interrupts.Poll(c, m);
        c.A0 = c.S0;
        c.RA = 2149281624u;
        StageNamePopupDissolver_rnz0(c, m);
        c.S0 = ram.ReadU32(c.S0);
      } while (c.S0 != 0u);
    }
    c.S0 = ram.ReadU32(c.S2 + 132u);
    c.V0 = ram.ReadU16(c.S0 + 10u);
    c.V1 = ram.ReadU16(c.S0 + 8u);
    c.V0 = c.V0 + 2u;
    ram.WriteU16(c.S0 + 10u, (ushort)(uint)c.V0);
    ram.WriteU16(c.S0 + 22u, (ushort)(uint)c.V0);
    c.V0 = ram.ReadU16(c.S0 + 34u);
    c.V1 = c.V1 - 2u;
    ram.WriteU16(c.S0 + 8u, (ushort)(uint)c.V1);
    c.V1 = ram.ReadU16(c.S0 + 32u);
    c.A0 = (uint)(short)ram.ReadU16(c.S0 + 10u);
    c.V0 = c.V0 - 2u;
    ram.WriteU16(c.S0 + 34u, (ushort)(uint)c.V0);
    ram.WriteU16(c.S0 + 46u, (ushort)(uint)c.V0);
    c.V0 = ram.ReadU16(c.S0 + 20u);
    c.V1 = c.V1 - 2u;
    ram.WriteU16(c.S0 + 32u, (ushort)(uint)c.V1);
    c.V1 = (uint)(short)ram.ReadU16(c.S0 + 34u);
    c.V0 = c.V0 + 2u;
    ram.WriteU16(c.S0 + 20u, (ushort)(uint)c.V0);
    c.V0 = ram.ReadU16(c.S0 + 44u);
    // Ends when +34 is below +10 as signed values. From 153 and 201, the 13th call gives 179 and
    // 175 and goes to L14.
    c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
    c.V0 = c.V0 + 2u;
    if (c.V1 == 0u) {
      ram.WriteU16(c.S0 + 44u, (ushort)(uint)c.V0);
      goto L15;
    }
    ram.WriteU16(c.S0 + 44u, (ushort)(uint)c.V0);
    L14:
    c.A0 = c.S2;
    c.RA = 2149281752u;
    Dispatcher.Call(c, m, 2149253148u);
    goto L16;
    L15:
    c.A1 = ram.ReadU16(c.S2 + 44u);
    c.A0 = 2149253120u;
    c.A0 = c.A0 - 21264u;
    c.RA = 2149281780u;
    SoTN_main.FntPrint(c, m);
    c.A1 = ram.ReadU16(c.S2 + 46u);
    c.A0 = 2149253120u;
    c.A0 = c.A0 - 21248u;
    c.RA = 2149281800u;
    SoTN_main.FntPrint(c, m);
    L16:
    c.RA = ram.ReadU32(c.SP + 164u);
    c.S4 = ram.ReadU32(c.SP + 160u);
    c.S3 = ram.ReadU32(c.SP + 156u);
    c.S2 = ram.ReadU32(c.SP + 152u);
    c.S1 = ram.ReadU32(c.SP + 148u);
    c.S0 = ram.ReadU32(c.SP + 144u);
    c.SP = c.SP + 168u;
    }
}
