/*
 * Runs one frame of a state machine for an entity record, with the state held as a halfword at +44
 * and turned into a code address through a jump table in memory. The entity pointer arrives in A0
 * and is kept in S1 for one group of blocks. Those blocks grow the halfwords at +26/+28 to 256 and
 * wait for the shared word at 0x801806EC to become 4. They then spawn child entities each frame
 * while shrinking +28, and count +128 down before destroying the entity. A second group works on
 * the entity in S5 and its linked list of four records at +124: it sets the records up, copies
 * three points through the scratchpad at 0x1F800000 into them, averages them into a centre,
 * shrinks the shape about that centre, aims it with ratan2 and animates byte triples with rcos and
 * rsin. If bit 0 of the word at 0x801806E4 is set, the table is skipped and the entity is
 * destroyed.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
  public static partial class SoTN_rbo6 {
    /// <summary>
    /// Registers in c are both inputs (A0, S5, SP, RA) and outputs, and m must be a PSMemory
    /// because it is cast before any other work.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A0860_rbo6(CpuContext c, IMemory m) {
      // A non-PSMemory argument makes this cast throw InvalidCastException before any register or
      // memory changes.
      PSMemory a = (PSMemory)m;
      c.V0 = 0x80180000u;
      // Only bit 0 of this word is tested below; when it is set the state table is skipped
      // entirely.
      c.V0 = a.ReadU32(((0x80180000u + 1764u) & 0xFFFFFFFFu));
      // Opens a 40-byte frame: S0 to S4 and RA go to SP+16..SP+36 and are read back from the same
      // slots at L7.
      c.SP = (c.SP - 40u) & 0xFFFFFFFFu;
      a.WriteU32(((c.SP + 20u) & 0xFFFFFFFFu), c.S1);
      // S1 holds the entity for the first group because A0 is reused for call arguments; A0 still
      // holds the entity at the bit-0 branch, where DestroyEntity_rbo6 receives it.
      c.S1 = c.A0;
      a.WriteU32(((c.SP + 36u) & 0xFFFFFFFFu), c.RA);
      a.WriteU32(((c.SP + 32u) & 0xFFFFFFFFu), c.S4);
      a.WriteU32(((c.SP + 28u) & 0xFFFFFFFFu), c.S3);
      a.WriteU32(((c.SP + 24u) & 0xFFFFFFFFu), c.S2);
      c.V0 = (c.V0 & 0x1u) & 0xFFFFFFFFu;
      if (c.V0 != 0u) {
        // S0 is saved on both branches before it is reused, so the epilogue can restore it
        // whichever way the test goes.
        a.WriteU32(((c.SP + 16u) & 0xFFFFFFFFu), c.S0);
        goto L6_1;
      }
      a.WriteU32(((c.SP + 16u) & 0xFFFFFFFFu), c.S0);
      c.V0 = 0x80070000u;
      // Every frame that gets past the bit-0 test copies this global halfword into the entity's +2
      // before any state runs.
      c.V0 = a.ReadU16(((0x80070000u + 28314u) & 0xFFFFFFFFu));
      a.WriteU16(((c.S1 + 2u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = 0x80070000u;
      // +6 gets this global halfword plus 16; for example 100 becomes 116, cut to 16 bits on
      // store.
      c.V0 = a.ReadU16(((0x80070000u + 28318u) & 0xFFFFFFFFu));
      c.V1 = a.ReadU16(((c.S1 + 44u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 + 16u) & 0xFFFFFFFFu;
      a.WriteU16(((c.S1 + 6u) & 0xFFFFFFFFu), (ushort)(c.V0));
      // The unsigned compare sends any state from 6 up to 0xFFFF to L7, which returns after the
      // +2/+6 copies and changes nothing else.
      c.V0 = (c.V1 < 6u) ? 1u : 0u;
      if (c.V0 == 0u) {
        c.V0 = c.V1 << 2;
        goto L7;
      }
      c.V0 = c.V1 << 2;
      // The entry address is 0x801A0000 + 4*state - 12696, which is 0x8019CE68 + 4*state; state 2
      // reads the word at 0x8019CE70.
      c.At = 0x801A0000u;
      c.At = (c.At + c.V0) & 0xFFFFFFFFu;
      c.V0 = a.ReadU32(((c.At - 12696u) & 0xFFFFFFFFu));
      // The loaded word is a code address, and this switch maps it to a label; the listed targets
      // include blocks that use S1 and blocks that use S5.
      switch (c.V0) {
      case 0x801A08D8u: goto L0;
      case 0x801A0918u: goto L1;
      case 0x801A0958u: goto L2;
      case 0x801A0990u: goto L3;
      case 0x801A09C4u: goto L4;
      case 0x801A0A54u: goto L6;
      case 0x801A1258u: goto L8;
      case 0x801A1384u: goto L9;
      case 0x801A165Cu: goto L10;
      case 0x801A18A4u: goto L12;
      case 0x801A1924u: goto L13;
      }
      // A table word that matches none of the labels is passed to the dispatcher as a call target,
      // and this method returns straight after it.
      ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
      return;
    L0:
      c.A0 = 0x80180000u;
      c.A0 = (c.A0 + 1344u) & 0xFFFFFFFFu;
      // Calls load RA with the address just past the call site, which is the return address the
      // callee sees.
      c.RA = 0x801A08E8u;
      RBO6_InitializeEntity(c, m);
      c.V0 = 0x80180000u;
      // This global halfword plus 45 becomes the entity's +86.
      c.V0 = a.ReadU16(((0x80180000u + 1776u) & 0xFFFFFFFFu));
      c.V1 = 0x3u;
      // +25 is written as 3, read back, ORed with 8 and stored again, so it ends as 0x0B.
      a.WriteU8(((c.S1 + 25u) & 0xFFFFFFFFu), (byte)(c.V1));
      c.V1 = a.ReadU8(((c.S1 + 25u) & 0xFFFFFFFFu));
      // This clears the halfwords at +26/+28 that L1 grows and the byte counter at +108 that L2
      // advances, so both start from zero.
      a.WriteU16(((c.S1 + 28u) & 0xFFFFFFFFu), (ushort)(0u));
      a.WriteU16(((c.S1 + 26u) & 0xFFFFFFFFu), (ushort)(0u));
      a.WriteU8(((c.S1 + 108u) & 0xFFFFFFFFu), (byte)(0x00u));
      c.V0 = (c.V0 + 45u) & 0xFFFFFFFFu;
      c.V1 = (c.V1 | 8u) & 0xFFFFFFFFu;
      a.WriteU16(((c.S1 + 86u) & 0xFFFFFFFFu), (ushort)(c.V0));
      a.WriteU8(((c.S1 + 25u) & 0xFFFFFFFFu), (byte)(c.V1));
    L1:
      c.V0 = a.ReadU16(((c.S1 + 28u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 + 8u) & 0xFFFFFFFFu;
      c.V1 = c.V0;
      // Shifting left then arithmetically right by 16 sign-extends the halfword, so a value above
      // 0x7FFF counts as negative and passes the < 256 test.
      c.V0 = c.V0 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.V0 = ((int)c.V0 < (int)256u) ? 1u : 0u;
      a.WriteU16(((c.S1 + 28u) & 0xFFFFFFFFu), (ushort)(c.V1));
      if (c.V0 != 0u) goto L1_1;
      // On reaching 256 both halfwords are clamped to 0x100, +44 goes up by one, and control still
      // falls into L2 in the same frame.
      a.WriteU16(((c.S1 + 26u) & 0xFFFFFFFFu), (ushort)(c.V1));
      c.V0 = a.ReadU16(((c.S1 + 44u) & 0xFFFFFFFFu));
      c.V1 = 0x100u;
      a.WriteU16(((c.S1 + 28u) & 0xFFFFFFFFu), (ushort)(c.V1));
      a.WriteU16(((c.S1 + 26u) & 0xFFFFFFFFu), (ushort)(c.V1));
      c.V0 = (c.V0 + 1u) & 0xFFFFFFFFu;
      a.WriteU16(((c.S1 + 44u) & 0xFFFFFFFFu), (ushort)(c.V0));
      goto L2;
    L1_1:
      a.WriteU16(((c.S1 + 26u) & 0xFFFFFFFFu), (ushort)(c.V1));
    L2:
      c.V0 = a.ReadU8(((c.S1 + 108u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 + 2u) & 0xFFFFFFFFu;
      a.WriteU8(((c.S1 + 108u) & 0xFFFFFFFFu), (byte)(c.V0));
      c.V0 = a.ReadU8(((c.S1 + 108u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 < 128u) ? 1u : 0u;
      if (c.V0 != 0u) {
        c.V0 = 0x2u;
        goto L7;
      }
      c.V0 = 0x2u;
      // Publishes 2 in the shared word at 0x801806EC and sets +44 to 3 directly instead of
      // incrementing it.
      c.At = 0x80180000u;
      a.WriteU32(((c.At + 1772u) & 0xFFFFFFFFu), c.V0);
      c.V0 = 0x3u;
      a.WriteU16(((c.S1 + 44u) & 0xFFFFFFFFu), (ushort)(c.V0));
      goto L7;
    L3:
      c.V1 = 0x80180000u;
      // The frame ends here until the shared word holds 4. This method only ever stores 2 there,
      // so leaving this block needs some other writer of that word.
      c.V1 = a.ReadU32(((0x80180000u + 1772u) & 0xFFFFFFFFu));
      c.V0 = 0x4u;
      if (c.V1 != c.V0) goto L7;
      c.V0 = 0x80040000u;
      // This calls through the function pointer stored at 0x8003C7DC with A0 = 0x868; the same
      // pointer is called later with 0x672 and 0x8BF.
      c.V0 = a.ReadU32(((0x80040000u - 14372u) & 0xFFFFFFFFu));
      c.A0 = 0x868u;
      c.RA = 0x801A09B8u;
      ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
      c.V0 = a.ReadU16(((c.S1 + 44u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 + 1u) & 0xFFFFFFFFu;
      goto L5;
    L4:
      c.S3 = (uint)((short)a.ReadU16(((c.S1 + 28u) & 0xFFFFFFFFu)));
      c.V0 = a.ReadU16(((c.S1 + 26u) & 0xFFFFFFFFu));
      c.S3 = (c.S3 - 24u) & 0xFFFFFFFFu;
      c.V0 = (c.V0 + 8u) & 0xFFFFFFFFu;
      if ((int)c.S3 >= 0) goto L4_1;
      a.WriteU16(((c.S1 + 26u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.S3 = 0u;
      goto L4_2;
    L4_1:
      a.WriteU16(((c.S1 + 26u) & 0xFFFFFFFFu), (ushort)(c.V0));
    L4_2:
      a.WriteU16(((c.S1 + 28u) & 0xFFFFFFFFu), (ushort)(c.S3));
      c.S2 = 0u;
      // S4 = 0x8007C0D8 is the range start given to RBO6_AllocEntity, and A1 = start + 12032 is
      // the range end. A0 is reloaded from S4 before each call because argument registers are not
      // kept across calls.
      c.S4 = 0x80080000u;
      c.S4 = (c.S4 - 16168u) & 0xFFFFFFFFu;
      c.A0 = c.S4;
    L4_3:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.A1 = (c.S4 + 12032u) & 0xFFFFFFFFu;
      c.RA = 0x801A09FCu;
      RBO6_AllocEntity(c, m);
      c.S0 = c.V0;
      // S2 counts attempts, not successes, so this loop makes exactly 16 allocation attempts per
      // frame; a null slot only skips the spawn.
      if (c.S0 == 0u) goto L5_8;
      c.S2 = (c.S2 + 1u) & 0xFFFFFFFFu;
      // RBO6_CreateEntityFromEntity gets A0 = 0x22, the parent in A1 and the new slot in A2.
      c.A0 = 0x22u;
      c.A1 = c.S1;
      c.A2 = c.S0;
      c.RA = 0x801A0A18u;
      RBO6_CreateEntityFromEntity(c, m);
      // The child's +36 halfword is set to the parent's +36 plus one.
      c.V0 = a.ReadU16(((c.S1 + 36u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 + 1u) & 0xFFFFFFFFu;
      a.WriteU16(((c.S0 + 36u) & 0xFFFFFFFFu), (ushort)(c.V0));
      goto L5_10;
    L5_8:
      c.S2 = (c.S2 + 1u) & 0xFFFFFFFFu;
    L5_10:
      c.V0 = ((int)c.S2 < 16) ? 1u : 0u;
      if (c.V0 == 0u) goto L5_11;
      c.A0 = c.S4;
      goto L4_3;
    L5_11:
      c.A0 = c.S4;
      // While S3 is non-zero the frame ends here. Only the pass that clamps +28 to 0 clears +86,
      // sets the countdown and advances the state.
      if (c.S3 != 0u) {
        c.V1 = 0x50u;
        goto L7;
      }
      c.V1 = 0x50u;
      c.V0 = a.ReadU16(((c.S1 + 44u) & 0xFFFFFFFFu));
      a.WriteU16(((c.S1 + 86u) & 0xFFFFFFFFu), (ushort)(0x00u));
      // The countdown at +128 starts at 0x50, which is 80.
      a.WriteU16(((c.S1 + 128u) & 0xFFFFFFFFu), (ushort)(c.V1));
      c.V0 = (c.V0 + 1u) & 0xFFFFFFFFu;
    L5:
      a.WriteU16(((c.S1 + 44u) & 0xFFFFFFFFu), (ushort)(c.V0));
      goto L7;
    L6:
      c.V0 = a.ReadU16(((c.S1 + 128u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 - 1u) & 0xFFFFFFFFu;
      a.WriteU16(((c.S1 + 128u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = c.V0 << 16;
      if (c.V0 != 0u) goto L7;
      c.V0 = 0x80040000u;
      c.V0 = a.ReadU32(((0x80040000u - 14372u) & 0xFFFFFFFFu));
      c.A0 = 0x672u;
      c.RA = 0x801A0A84u;
      ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
      c.A0 = c.S1;
    L6_1:
      c.RA = 0x801A0A90u;
      DestroyEntity_rbo6(c, m);
    L7:
      c.RA = a.ReadU32(((c.SP + 36u) & 0xFFFFFFFFu));
      c.S4 = a.ReadU32(((c.SP + 32u) & 0xFFFFFFFFu));
      c.S3 = a.ReadU32(((c.SP + 28u) & 0xFFFFFFFFu));
      c.S2 = a.ReadU32(((c.SP + 24u) & 0xFFFFFFFFu));
      c.S1 = a.ReadU32(((c.SP + 20u) & 0xFFFFFFFFu));
      c.S0 = a.ReadU32(((c.SP + 16u) & 0xFFFFFFFFu));
      c.SP = (c.SP + 40u) & 0xFFFFFFFFu;
      return;
    L8:
      c.A0 = 0x80180000u;
      c.A0 = (c.A0 + 1392u) & 0xFFFFFFFFu;
      c.RA = 0x801A1268u;
      RBO6_InitializeEntity(c, m);
      c.A0 = 0x4u;
      a.WriteU16(((c.S5 + 60u) & 0xFFFFFFFFu), (ushort)(0u));
      c.V0 = 0x80040000u;
      // Calls the function pointer at 0x8003C7B8 with A0 = 4 and A1 = 10. The 16-bit result is
      // sign-extended into A1, and -1 makes the block clear +44 and hand over to func_801A1B04
      // without building the list.
      c.V0 = a.ReadU32(((0x80040000u - 14408u) & 0xFFFFFFFFu));
      c.A1 = 0xAu;
      c.RA = 0x801A1284u;
      ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
      c.V0 = (c.V0 << 16) & 0xFFFFFFFFu;
      c.A1 = (uint)((int)c.V0 >> 16);
      c.V0 = 0xFFFFFFFFu;
      if (c.A1 != c.V0) goto L8_1;
      c.V0 = c.A1 << 1;
      a.WriteU16(((c.S5 + 44u) & 0xFFFFFFFFu), (ushort)(0u));
      func_801A1B04(c, m);
      return;
    L8_1:
      c.V0 = c.A1 << 1;
      c.V0 = (c.V0 + c.A1) & 0xFFFFFFFFu;
      c.V0 = c.V0 << 2;
      c.V0 = (c.V0 + c.A1) & 0xFFFFFFFFu;
      c.V0 = c.V0 << 2;
      c.V1 = 0x80080000u;
      c.V1 = (c.V1 + 28652u) & 0xFFFFFFFFu;
      c.S0 = (c.V0 + c.V1) & 0xFFFFFFFFu;
      c.S1 = 0u;
      c.A3 = 0x2u;
      c.A0 = 0xC0u;
      c.A2 = 0x33u;
      c.V0 = a.ReadU32(((c.S5 + 52u) & 0xFFFFFFFFu));
      c.V1 = 0x800000u;
      // The index goes to +100 and the first record's address to +124, the list head every later
      // block starts from. Bit 23 (0x800000) of the +52 flags is also set.
      a.WriteU32(((c.S5 + 100u) & 0xFFFFFFFFu), c.A1);
      a.WriteU32(((c.S5 + 124u) & 0xFFFFFFFFu), c.S0);
      c.V0 = (c.V0 | c.V1) & 0xFFFFFFFFu;
      a.WriteU32(((c.S5 + 52u) & 0xFFFFFFFFu), c.V0);
    L8_2:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      a.WriteU8(((c.S0 + 7u) & 0xFFFFFFFFu), (byte)(c.A3));
      a.WriteU8(((c.S0 + 6u) & 0xFFFFFFFFu), (byte)(c.A0));
      a.WriteU8(((c.S0 + 5u) & 0xFFFFFFFFu), (byte)(c.A0));
      a.WriteU8(((c.S0 + 4u) & 0xFFFFFFFFu), (byte)(c.A0));
      a.WriteU8(((c.S0 + 18u) & 0xFFFFFFFFu), (byte)(c.A0));
      a.WriteU8(((c.S0 + 17u) & 0xFFFFFFFFu), (byte)(c.A0));
      a.WriteU8(((c.S0 + 16u) & 0xFFFFFFFFu), (byte)(c.A0));
      c.V0 = a.ReadU16(((c.S5 + 36u) & 0xFFFFFFFFu));
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
      a.WriteU16(((c.S0 + 50u) & 0xFFFFFFFFu), (ushort)(c.A2));
      a.WriteU16(((c.S0 + 38u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
      c.S0 = a.ReadU32(((c.S0 + 0u) & 0xFFFFFFFFu));
      if (c.V0 == 0u) goto L8_4;
      c.V0 = 0x5u;
      goto L8_2;
    L8_4:
      c.V0 = 0x5u;
      c.V1 = 0x10u;
      a.WriteU8(((c.S0 + 7u) & 0xFFFFFFFFu), (byte)(c.V0));
      a.WriteU8(((c.S0 + 6u) & 0xFFFFFFFFu), (byte)(c.V1));
      a.WriteU8(((c.S0 + 5u) & 0xFFFFFFFFu), (byte)(c.V1));
      a.WriteU8(((c.S0 + 4u) & 0xFFFFFFFFu), (byte)(c.V1));
      // The word at +4 is read after the byte writes, so the copies to +16 and +28 carry the four
      // bytes just stored.
      c.A0 = a.ReadU32(((c.S0 + 4u) & 0xFFFFFFFFu));
      c.A1 = a.ReadU32(((c.S0 + 4u) & 0xFFFFFFFFu));
      c.V0 = 0x1Au;
      a.WriteU16(((c.S0 + 26u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = 0x15Fu;
      a.WriteU16(((c.S0 + 14u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = 0x14u;
      a.WriteU8(((c.S0 + 13u) & 0xFFFFFFFFu), (byte)(c.V1));
      a.WriteU8(((c.S0 + 12u) & 0xFFFFFFFFu), (byte)(c.V1));
      a.WriteU8(((c.S0 + 24u) & 0xFFFFFFFFu), (byte)(c.V0));
      a.WriteU8(((c.S0 + 25u) & 0xFFFFFFFFu), (byte)(c.V1));
      a.WriteU8(((c.S0 + 37u) & 0xFFFFFFFFu), (byte)(c.V0));
      a.WriteU8(((c.S0 + 36u) & 0xFFFFFFFFu), (byte)(c.V0));
      a.WriteU32(((c.S0 + 16u) & 0xFFFFFFFFu), c.A0);
      a.WriteU32(((c.S0 + 28u) & 0xFFFFFFFFu), c.A1);
      c.V1 = a.ReadU16(((c.S5 + 36u) & 0xFFFFFFFFu));
      c.V0 = 0x37u;
      a.WriteU16(((c.S0 + 50u) & 0xFFFFFFFFu), (ushort)(c.V0));
      a.WriteU16(((c.S0 + 38u) & 0xFFFFFFFFu), (ushort)(c.V1));
      // +108 restarts at 0 for the ramp that L9 runs.
      a.WriteU8(((c.S5 + 108u) & 0xFFFFFFFFu), (byte)(0x00u));
    L9:
      c.S1 = 0u;
      c.A0 = 0x80070000u;
      c.A0 = (c.A0 + 30386u) & 0xFFFFFFFFu;
      c.V1 = 0x1F800000u;
    L9_1:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.V0 = a.ReadU16(((c.A0 - 4u) & 0xFFFFFFFFu));
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
      a.WriteU16(((c.V1 + 2u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = a.ReadU16(((c.A0 + 0u) & 0xFFFFFFFFu));
      c.A0 = (c.A0 + 1128u) & 0xFFFFFFFFu;
      c.V0 = (c.V0 + 12u) & 0xFFFFFFFFu;
      a.WriteU16(((c.V1 + 6u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
      if (c.V0 == 0u) goto L9_2;
      c.V1 = (c.V1 + 8u) & 0xFFFFFFFFu;
      goto L9_1;
    L9_2:
      c.V1 = (c.V1 + 8u) & 0xFFFFFFFFu;
      c.S1 = 0u;
      c.A0 = 0x1F800000u;
      c.V0 = 0x80070000u;
      // Scratchpad +24 becomes a fourth point that repeats the first, so the edge pass below can
      // read point i+1 when i is 2.
      c.V0 = a.ReadU16(((0x80070000u + 30386u) & 0xFFFFFFFFu));
      c.V1 = 0x80070000u;
      c.V1 = a.ReadU16(((0x80070000u + 30382u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 + 12u) & 0xFFFFFFFFu;
      c.At = 0x1F800000u;
      a.WriteU16(((c.At + 26u) & 0xFFFFFFFFu), (ushort)(c.V1));
      c.At = 0x1F800000u;
      a.WriteU16(((c.At + 30u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.S0 = a.ReadU32(((c.S5 + 124u) & 0xFFFFFFFFu));
    // Writes point i into +8/+10 of record i for the first three records.
    L9_3:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.V0 = a.ReadU16(((c.A0 + 2u) & 0xFFFFFFFFu));
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
      a.WriteU16(((c.S0 + 8u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = a.ReadU16(((c.A0 + 6u) & 0xFFFFFFFFu));
      a.WriteU16(((c.S0 + 10u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
      c.S0 = a.ReadU32(((c.S0 + 0u) & 0xFFFFFFFFu));
      if (c.V0 == 0u) goto L9_4;
      c.A0 = (c.A0 + 8u) & 0xFFFFFFFFu;
      goto L9_3;
    L9_4:
      c.A0 = (c.A0 + 8u) & 0xFFFFFFFFu;
      // The second pass starts at scratchpad +8 with S1 running 1 to 3, giving record i point i+1
      // at +20/+22. Record 2 gets the repeated first point, so the three records hold edges 0-1,
      // 1-2 and 2-0.
      c.S0 = a.ReadU32(((c.S5 + 124u) & 0xFFFFFFFFu));
      c.S1 = 0x1u;
      c.T0 = 0x1F800000u;
      c.V1 = (c.T0 + 8u) & 0xFFFFFFFFu;
    L9_5:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.V0 = a.ReadU16(((c.V1 + 2u) & 0xFFFFFFFFu));
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
      a.WriteU16(((c.S0 + 20u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = a.ReadU16(((c.V1 + 6u) & 0xFFFFFFFFu));
      a.WriteU16(((c.S0 + 22u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = ((int)c.S1 < 4) ? 1u : 0u;
      c.S0 = a.ReadU32(((c.S0 + 0u) & 0xFFFFFFFFu));
      if (c.V0 == 0u) goto L9_6;
      c.V1 = (c.V1 + 8u) & 0xFFFFFFFFu;
      goto L9_5;
    L9_6:
      c.V1 = (c.V1 + 8u) & 0xFFFFFFFFu;
      // The fourth record gets all three points, at +8/+10, +20/+22 and +32/+34.
      c.V0 = 0x1F800000u;
      c.V0 = a.ReadU16(((c.V0 + 2u) & 0xFFFFFFFFu));
      a.WriteU16(((c.S0 + 8u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = 0x1F800000u;
      c.V0 = a.ReadU16(((c.V0 + 6u) & 0xFFFFFFFFu));
      a.WriteU16(((c.S0 + 10u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = 0x1F800000u;
      c.V0 = a.ReadU16(((c.V0 + 10u) & 0xFFFFFFFFu));
      a.WriteU16(((c.S0 + 20u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = 0x1F800000u;
      c.V0 = a.ReadU16(((c.V0 + 14u) & 0xFFFFFFFFu));
      a.WriteU16(((c.S0 + 22u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = 0x1F800000u;
      c.V0 = a.ReadU16(((c.V0 + 18u) & 0xFFFFFFFFu));
      c.FP = (c.S0 + 4u) & 0xFFFFFFFFu;
      a.WriteU16(((c.S0 + 32u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = 0x1F800000u;
      c.V0 = a.ReadU16(((c.V0 + 22u) & 0xFFFFFFFFu));
      c.S1 = 0u;
      a.WriteU16(((c.S0 + 34u) & 0xFFFFFFFFu), (ushort)(c.V0));
      // Advances three phase halfwords by 256 (+172), 64 (+174) and 128 (+176), and the +108 byte
      // by 3. S3 takes the new +108 as the amplitude.
      c.V1 = a.ReadU16(((c.S5 + 172u) & 0xFFFFFFFFu));
      c.V0 = a.ReadU16(((c.S5 + 174u) & 0xFFFFFFFFu));
      c.V1 = (c.V1 + 256u) & 0xFFFFFFFFu;
      c.S6 = c.V1;
      c.V0 = (c.V0 + 64u) & 0xFFFFFFFFu;
      c.S4 = c.V0;
      c.V1 = a.ReadU16(((c.S5 + 176u) & 0xFFFFFFFFu));
      c.V0 = a.ReadU8(((c.S5 + 108u) & 0xFFFFFFFFu));
      c.S0 = (c.S0 + 6u) & 0xFFFFFFFFu;
      a.WriteU16(((c.S5 + 172u) & 0xFFFFFFFFu), (ushort)(c.S6));
      a.WriteU16(((c.S5 + 174u) & 0xFFFFFFFFu), (ushort)(c.S4));
      c.V1 = (c.V1 + 128u) & 0xFFFFFFFFu;
      c.V0 = (c.V0 + 3u) & 0xFFFFFFFFu;
      a.WriteU8(((c.S5 + 108u) & 0xFFFFFFFFu), (byte)(c.V0));
      c.S3 = a.ReadU8(((c.S5 + 108u) & 0xFFFFFFFFu));
      c.S2 = c.V1;
      a.WriteU16(((c.S5 + 176u) & 0xFFFFFFFFu), (ushort)(c.S2));
    L9_7:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.A0 = c.S6 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.RA = 0x801A14FCu;
      SoTN_main.rcos(c, m);
      var cosProd10 = (long)(int)c.S3 * (long)(int)c.V0;
      c.LO = (uint)cosProd10;
      c.HI = (uint)(cosProd10 >> 32);
      // A0 for the next call is set before V0 is used, since the rcos result sits in V0 and the
      // next argument goes in A0.
      c.A0 = c.S4 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V0 = (c.S3 + c.V0) & 0xFFFFFFFFu;
      // Adding the sign bit before the arithmetic shift rounds the halving toward zero, as signed
      // division by 2 does.
      c.V1 = c.V0 >> 31;
      c.V0 = (c.V0 + c.V1) & 0xFFFFFFFFu;
      c.V0 = (uint)((int)c.V0 >> 1);
      a.WriteU8(((c.FP + 0u) & 0xFFFFFFFFu), (byte)(c.V0));
      c.RA = 0x801A1528u;
      SoTN_main.rsin(c, m);
      var sinProd10 = (long)(int)c.S3 * (long)(int)c.V0;
      c.LO = (uint)sinProd10;
      c.HI = (uint)(sinProd10 >> 32);
      c.A0 = c.S2 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V0 = (c.S3 + c.V0) & 0xFFFFFFFFu;
      c.V1 = c.V0 >> 31;
      c.V0 = (c.V0 + c.V1) & 0xFFFFFFFFu;
      c.V0 = (uint)((int)c.V0 >> 1);
      a.WriteU8(((c.S0 - 1u) & 0xFFFFFFFFu), (byte)(c.V0));
      c.RA = 0x801A1554u;
      SoTN_main.rcos(c, m);
      var cosProd11 = (long)(int)c.S3 * (long)(int)c.V0;
      c.LO = (uint)cosProd11;
      c.HI = (uint)(cosProd11 >> 32);
      // The phases step by 64, 640 and 256 per corner, so the three corners sample different
      // points of each wave.
      c.S6 = (c.S6 + 64u) & 0xFFFFFFFFu;
      c.S4 = (c.S4 + 640u) & 0xFFFFFFFFu;
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
      c.S2 = (c.S2 + 256u) & 0xFFFFFFFFu;
      c.FP = (c.FP + 12u) & 0xFFFFFFFFu;
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V0 = (c.S3 + c.V0) & 0xFFFFFFFFu;
      c.V1 = c.V0 >> 31;
      c.V0 = (c.V0 + c.V1) & 0xFFFFFFFFu;
      c.V0 = (uint)((int)c.V0 >> 1);
      a.WriteU8(((c.S0 + 0u) & 0xFFFFFFFFu), (byte)(c.V0));
      c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
      if (c.V0 == 0u) goto L9_8;
      c.S0 = (c.S0 + 12u) & 0xFFFFFFFFu;
      goto L9_7;
    L9_8:
      c.S0 = (c.S0 + 12u) & 0xFFFFFFFFu;
      // Until +108 reaches 65 the frame ends here. From 0 in steps of 3 it is 63 after 21 frames
      // and 66 after 22, so the ramp lasts 22 frames.
      c.V0 = a.ReadU8(((c.S5 + 108u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 < 65u) ? 1u : 0u;
      if (c.V0 == 0u) goto L9_9;
      c.S7 = 0u;
      func_801A1B04(c, m);
      return;
    L9_9:
      c.S7 = 0u;
      c.S6 = 0u;
      c.S1 = 0u;
      c.A0 = 0x1F800000u;
    L9_10:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.V0 = (uint)(short)a.ReadU16(((c.A0 + 2u) & 0xFFFFFFFFu));
      c.V1 = (uint)(short)a.ReadU16(((c.A0 + 6u) & 0xFFFFFFFFu));
      c.A0 = (c.A0 + 8u) & 0xFFFFFFFFu;
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
      c.S7 = (c.S7 + c.V0) & 0xFFFFFFFFu;
      c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
      if (c.V0 == 0u) goto L9_11;
      c.S6 = (c.S6 + c.V1) & 0xFFFFFFFFu;
      goto L9_10;
    L9_11:
      c.S6 = (c.S6 + c.V1) & 0xFFFFFFFFu;
      // Divides both sums by 3: the high word of sum*0x55555556, minus the sum's sign bit. A sum
      // of 300 gives 100; -300 gives a high word of -101, and subtracting -1 yields -100. The
      // results become the centre at +2 and +6.
      c.V0 = 0x55550000u;
      c.V0 = (c.V0 | 0x5556u) & 0xFFFFFFFFu;
      var S7Prod = (long)(int)c.S7 * (long)(int)c.V0;
      c.LO = (uint)S7Prod;
      c.HI = (uint)(S7Prod >> 32);
      c.V1 = c.HI;
      var S6Prod = (long)(int)c.S6 * (long)(int)c.V0;
      c.LO = (uint)S6Prod;
      c.HI = (uint)(S6Prod >> 32);
      c.S2 = (c.S5 + 144u) & 0xFFFFFFFFu;
      c.S1 = 0u;
      c.A0 = 0x1F800000u;
      c.V0 = (uint)((int)c.S7 >> 31);
      c.V1 = (c.V1 - c.V0) & 0xFFFFFFFFu;
      a.WriteU16(((c.S5 + 2u) & 0xFFFFFFFFu), (ushort)(c.V1));
      c.V1 = (uint)((int)c.S6 >> 31);
      c.V0 = c.HI;
      c.V0 = (c.V0 - c.V1) & 0xFFFFFFFFu;
      a.WriteU16(((c.S5 + 6u) & 0xFFFFFFFFu), (ushort)(c.V0));
    L9_12:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.V0 = a.ReadU16(((c.A0 + 2u) & 0xFFFFFFFFu));
      c.V1 = a.ReadU16(((c.S5 + 2u) & 0xFFFFFFFFu));
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
      c.V0 = (c.V0 - c.V1) & 0xFFFFFFFFu;
      a.WriteU16(((c.S2 + 0u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = a.ReadU16(((c.A0 + 6u) & 0xFFFFFFFFu));
      c.V1 = a.ReadU16(((c.S5 + 6u) & 0xFFFFFFFFu));
      c.A0 = (c.A0 + 8u) & 0xFFFFFFFFu;
      c.V0 = (c.V0 - c.V1) & 0xFFFFFFFFu;
      a.WriteU16(((c.S2 + 2u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
      if (c.V0 == 0u) goto L9_13;
      c.S2 = (c.S2 + 4u) & 0xFFFFFFFFu;
      goto L9_12;
    L9_13:
      c.S2 = (c.S2 + 4u) & 0xFFFFFFFFu;
      c.V0 = a.ReadU16(((c.S5 + 44u) & 0xFFFFFFFFu));
      // +26 = 0x100 is the starting scale, used as value*scale >> 8, so 0x100 leaves offsets
      // unchanged.
      c.V1 = 0x100u;
      a.WriteU16(((c.S5 + 26u) & 0xFFFFFFFFu), (ushort)(c.V1));
      goto L11;
    L10:
      c.S0 = a.ReadU32(((c.S5 + 124u) & 0xFFFFFFFFu));
      c.S1 = 0u;
      c.S2 = 0x8u;
      c.A0 = c.S0;
    L10_1:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.A1 = 0x8u;
      c.RA = 0x801A1674u;
      ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B0D04u);
      if (c.V0 != 0u) goto L10_2;
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
      a.WriteU16(((c.S0 + 50u) & 0xFFFFFFFFu), (ushort)(c.S2));
      goto L10_3;
    L10_2:
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
    L10_3:
      c.S0 = a.ReadU32(((c.S0 + 0u) & 0xFFFFFFFFu));
      c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
      if (c.V0 == 0u) goto L10_4;
      c.A0 = c.S0;
      goto L10_1;
    L10_4:
      c.A0 = c.S0;
      c.S4 = (c.S0 + 8u) & 0xFFFFFFFFu;
      c.S2 = (c.S5 + 144u) & 0xFFFFFFFFu;
      c.S1 = 0u;
      // Reloads the centre from +2/+6 and lowers the scale at +26 by 8; S3 is the new signed
      // scale.
      c.S7 = (uint)(short)a.ReadU16(((c.S5 + 2u) & 0xFFFFFFFFu));
      c.V0 = a.ReadU16(((c.S5 + 26u) & 0xFFFFFFFFu));
      c.S6 = (uint)(short)a.ReadU16(((c.S5 + 6u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 - 8u) & 0xFFFFFFFFu;
      c.V1 = c.V0 << 16;
      c.S3 = (uint)((int)c.V1 >> 16);
      a.WriteU16(((c.S5 + 26u) & 0xFFFFFFFFu), (ushort)(c.V0));
    L10_5:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.V0 = (uint)(short)a.ReadU16(((c.S2 + 0u) & 0xFFFFFFFFu));
      var S3Prod0 = (long)(int)c.V0 * (long)(int)c.S3;
      c.LO = (uint)S3Prod0;
      c.HI = (uint)(S3Prod0 >> 32);
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 8);
      c.V0 = (c.S7 + c.V0) & 0xFFFFFFFFu;
      a.WriteU16(((c.S4 + 0u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = (uint)(short)a.ReadU16(((c.S2 + 2u) & 0xFFFFFFFFu));
      var S3Prod1 = (long)(int)c.V0 * (long)(int)c.S3;
      c.LO = (uint)S3Prod1;
      c.HI = (uint)(S3Prod1 >> 32);
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
      c.S2 = (c.S2 + 4u) & 0xFFFFFFFFu;
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 8);
      c.V0 = (c.S6 + c.V0) & 0xFFFFFFFFu;
      a.WriteU16(((c.S4 + 2u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
      if (c.V0 == 0u) goto L10_6;
      c.S4 = (c.S4 + 12u) & 0xFFFFFFFFu;
      goto L10_5;
    L10_6:
      c.S4 = (c.S4 + 12u) & 0xFFFFFFFFu;
      // +108 keeps climbing by 4 while under 192 and stops at the first value of 192 or more; from
      // 66 that is 194.
      c.V0 = a.ReadU8(((c.S5 + 108u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 < 192u) ? 1u : 0u;
      if (c.V0 == 0u) goto L10_7;
      c.V0 = a.ReadU8(((c.S5 + 108u) & 0xFFFFFFFFu));
      c.FP = (c.S0 + 4u) & 0xFFFFFFFFu;
      c.V0 = (c.V0 + 4u) & 0xFFFFFFFFu;
      a.WriteU8(((c.S5 + 108u) & 0xFFFFFFFFu), (byte)(c.V0));
      goto L10_9;
    L10_7:
      c.FP = (c.S0 + 4u) & 0xFFFFFFFFu;
    L10_9:
      c.S1 = 0u;
      c.S0 = (c.S0 + 6u) & 0xFFFFFFFFu;
      // This is the same phase advance as in L9, without the +108 step.
      c.V0 = a.ReadU16(((c.S5 + 172u) & 0xFFFFFFFFu));
      c.S3 = a.ReadU8(((c.S5 + 108u) & 0xFFFFFFFFu));
      c.V1 = a.ReadU16(((c.S5 + 174u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 + 256u) & 0xFFFFFFFFu;
      c.S6 = c.V0;
      c.V1 = (c.V1 + 64u) & 0xFFFFFFFFu;
      c.V0 = a.ReadU16(((c.S5 + 176u) & 0xFFFFFFFFu));
      c.S4 = c.V1;
      a.WriteU16(((c.S5 + 172u) & 0xFFFFFFFFu), (ushort)(c.S6));
      a.WriteU16(((c.S5 + 174u) & 0xFFFFFFFFu), (ushort)(c.S4));
      c.V0 = (c.V0 + 128u) & 0xFFFFFFFFu;
      c.S2 = c.V0;
      a.WriteU16(((c.S5 + 176u) & 0xFFFFFFFFu), (ushort)(c.S2));
    L10_10:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.A0 = c.S6 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.RA = 0x801A1770u;
      SoTN_main.rcos(c, m);
      var cosProd0 = (long)(int)c.S3 * (long)(int)c.V0;
      c.LO = (uint)cosProd0;
      c.HI = (uint)(cosProd0 >> 32);
      c.A0 = c.S4 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V0 = (c.S3 + c.V0) & 0xFFFFFFFFu;
      c.V1 = c.V0 >> 31;
      c.V0 = (c.V0 + c.V1) & 0xFFFFFFFFu;
      c.V0 = (uint)((int)c.V0 >> 1);
      a.WriteU8(((c.FP + 0u) & 0xFFFFFFFFu), (byte)(c.V0));
      c.RA = 0x801A179Cu;
      SoTN_main.rsin(c, m);
      var sinProd0 = (long)(int)c.S3 * (long)(int)c.V0;
      c.LO = (uint)sinProd0;
      c.HI = (uint)(sinProd0 >> 32);
      c.A0 = c.S2 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V0 = (c.S3 + c.V0) & 0xFFFFFFFFu;
      c.V1 = c.V0 >> 31;
      c.V0 = (c.V0 + c.V1) & 0xFFFFFFFFu;
      c.V0 = (uint)((int)c.V0 >> 1);
      a.WriteU8(((c.S0 - 1u) & 0xFFFFFFFFu), (byte)(c.V0));
      c.RA = 0x801A17C8u;
      SoTN_main.rcos(c, m);
      var cosProd01 = (long)(int)c.S3 * (long)(int)c.V0;
      c.LO = (uint)cosProd01;
      c.HI = (uint)(cosProd01 >> 32);
      c.S6 = (c.S6 + 64u) & 0xFFFFFFFFu;
      c.S4 = (c.S4 + 640u) & 0xFFFFFFFFu;
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
      c.S2 = (c.S2 + 256u) & 0xFFFFFFFFu;
      c.FP = (c.FP + 12u) & 0xFFFFFFFFu;
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V0 = (c.S3 + c.V0) & 0xFFFFFFFFu;
      c.V1 = c.V0 >> 31;
      c.V0 = (c.V0 + c.V1) & 0xFFFFFFFFu;
      c.V0 = (uint)((int)c.V0 >> 1);
      a.WriteU8(((c.S0 + 0u) & 0xFFFFFFFFu), (byte)(c.V0));
      c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
      if (c.V0 == 0u) goto L10_11;
      c.S0 = (c.S0 + 12u) & 0xFFFFFFFFu;
      goto L10_10;
    L10_11:
      c.S0 = (c.S0 + 12u) & 0xFFFFFFFFu;
      // The shrink goes on frame by frame while the scale is 96 or more. From 256 in steps of 8 it
      // first drops below 96 at 88, on the 21st frame.
      c.V0 = (uint)(short)a.ReadU16(((c.S5 + 26u) & 0xFFFFFFFFu));
      c.V0 = ((int)c.V0 < 96) ? 1u : 0u;
      if (c.V0 != 0u) goto L10_12;
      c.S1 = 0u;
      func_801A1B04(c, m);
      return;
    L10_12:
      c.S1 = 0u;
      c.S0 = a.ReadU32(((c.S5 + 124u) & 0xFFFFFFFFu));
      c.V1 = 0x8u;
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
    // Sets +50 = 8 on the first three records; S1 runs 1 to 3, so exactly three records are
    // written.
    L10_13:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
      a.WriteU16(((c.S0 + 50u) & 0xFFFFFFFFu), (ushort)(c.V1));
      c.S0 = a.ReadU32(((c.S0 + 0u) & 0xFFFFFFFFu));
      if (c.V0 == 0u) goto L10_14;
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
      goto L10_13;
    L10_14:
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
      c.S2 = (c.S5 + 144u) & 0xFFFFFFFFu;
      // Bakes the final scale into the stored offsets: each becomes offset*scale >> 8, so with
      // scale 88 an offset of 40 becomes 13.
      c.S3 = (uint)(short)a.ReadU16(((c.S5 + 26u) & 0xFFFFFFFFu));
      c.S1 = 0u;
      c.V1 = (c.S5 + 146u) & 0xFFFFFFFFu;
    L10_15:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.V0 = (uint)(short)a.ReadU16(((c.S2 + 0u) & 0xFFFFFFFFu));
      var prod = (long)(int)c.V0 * (long)(int)c.S3;
      c.LO = (uint)prod;
      c.HI = (uint)(prod >> 32);
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 8);
      a.WriteU16(((c.S2 + 0u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = (uint)(short)a.ReadU16(((c.V1 + 0u) & 0xFFFFFFFFu));
      var prod18 = (long)(int)c.V0 * (long)(int)c.S3;
      c.LO = (uint)prod18;
      c.HI = (uint)(prod18 >> 32);
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
      c.S2 = (c.S2 + 4u) & 0xFFFFFFFFu;
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 8);
      a.WriteU16(((c.V1 + 0u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
      if (c.V0 == 0u) goto L10_16;
      c.V1 = (c.V1 + 4u) & 0xFFFFFFFFu;
      goto L10_15;
    L10_16:
      c.V1 = (c.V1 + 4u) & 0xFFFFFFFFu;
      c.V0 = a.ReadU16(((c.S5 + 44u) & 0xFFFFFFFFu));
    L11:
      c.V0 = (c.V0 + 1u) & 0xFFFFFFFFu;
      a.WriteU16(((c.S5 + 44u) & 0xFFFFFFFFu), (ushort)(c.V0));
      func_801A1B04(c, m);
      return;
    L12:
      c.V1 = 0x80070000u;
      c.V1 = (uint)(short)a.ReadU16(((c.V1 + 13274u) & 0xFFFFFFFFu));
      c.V0 = 0x80070000u;
      c.V0 = (uint)(short)a.ReadU16(((c.V0 + 13278u) & 0xFFFFFFFFu));
      c.A0 = (uint)(short)a.ReadU16(((c.S5 + 6u) & 0xFFFFFFFFu));
      c.A1 = (uint)(short)a.ReadU16(((c.S5 + 2u) & 0xFFFFFFFFu));
      c.A0 = (c.V0 - c.A0) & 0xFFFFFFFFu;
      c.A1 = (c.V1 - c.A1) & 0xFFFFFFFFu;
      c.RA = 0x801A18C8u;
      SoTN_main.ratan2(c, m);
      // The angle is sign-extended from 16 bits. Each rcos/rsin result is shifted left 18 and then
      // arithmetically right 12, a net multiply by 64, and stored as a word at +8 or +12. A cosine
      // of 4096 yields 0x40000.
      c.S0 = c.V0 << 16;
      c.S0 = (uint)((int)c.S0 >> 16);
      c.A0 = c.S0;
      c.RA = 0x801A18D8u;
      SoTN_main.rcos(c, m);
      c.A0 = c.S0;
      c.V0 = c.V0 << 18;
      c.V0 = (uint)((int)c.V0 >> 12);
      a.WriteU32(((c.S5 + 8u) & 0xFFFFFFFFu), c.V0);
      c.RA = 0x801A18ECu;
      SoTN_main.rsin(c, m);
      c.V0 = c.V0 << 18;
      c.V0 = (uint)((int)c.V0 >> 12);
      a.WriteU32(((c.S5 + 12u) & 0xFFFFFFFFu), c.V0);
      c.V0 = 0x1u;
      a.WriteU16(((c.S5 + 60u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.V0 = 0x80040000u;
      c.V0 = a.ReadU32(((0x80040000u - 14372u) & 0xFFFFFFFFu));
      // Makes the third call through the pointer at 0x8003C7DC, this time with 0x8BF, then
      // advances the state and falls into L13.
      c.A0 = 0x8BFu;
      c.RA = 0x801A1914u;
      ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
      c.V0 = a.ReadU16(((c.S5 + 44u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 + 1u) & 0xFFFFFFFFu;
      a.WriteU16(((c.S5 + 44u) & 0xFFFFFFFFu), (ushort)(c.V0));
    L13:
      c.RA = 0x801A192Cu;
      func_801A8C88(c, m);
      c.V0 = 0x80000000u;
      c.V1 = a.ReadU32(((c.S5 + 52u) & 0xFFFFFFFFu));
      c.A0 = a.ReadU32(((c.S5 + 8u) & 0xFFFFFFFFu));
      c.V1 = (c.V1 | c.V0) & 0xFFFFFFFFu;
      // The halfword angle at +30 turns by +64 when the word at +8 is positive and by -64 when it
      // is zero or negative.
      if ((int)c.A0 <= 0) goto L13_1;
      a.WriteU32(((c.S5 + 52u) & 0xFFFFFFFFu), (c.V1));
      c.V0 = a.ReadU16(((c.S5 + 30u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 + 64u) & 0xFFFFFFFFu;
      goto L13_2;
    L13_1:
      a.WriteU32(((c.S5 + 52u) & 0xFFFFFFFFu), (c.V1));
      c.V0 = a.ReadU16(((c.S5 + 30u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 - 64u) & 0xFFFFFFFFu;
    L13_2:
      a.WriteU16(((c.S5 + 30u) & 0xFFFFFFFFu), (ushort)(c.V0));
      c.S0 = a.ReadU32(((c.S5 + 124u) & 0xFFFFFFFFu));
      // Follows three links from the list head to reach the fourth record; S1 counts 2, 1, 0 and
      // the loop exits once it goes negative.
      c.S1 = 0x2u;
    L13_3:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.S0 = a.ReadU32(((c.S0 + 0u) & 0xFFFFFFFFu));
      c.S1 = (c.S1 - 1u) & 0xFFFFFFFFu;
      if ((int)c.S1 < 0) goto L13_4;
      c.FP = (c.S0 + 4u) & 0xFFFFFFFFu;
      goto L13_3;
    L13_4:
      c.FP = (c.S0 + 4u) & 0xFFFFFFFFu;
      c.S1 = 0u;
      c.S7 = (c.S0 + 6u) & 0xFFFFFFFFu;
      c.V0 = a.ReadU16(((c.S5 + 172u) & 0xFFFFFFFFu));
      // S3 reads +108 without changing it, so the corner bytes keep the amplitude left by L10
      // while the phases advance as before.
      c.S3 = a.ReadU8(((c.S5 + 108u) & 0xFFFFFFFFu));
      c.V1 = a.ReadU16(((c.S5 + 174u) & 0xFFFFFFFFu));
      c.V0 = (c.V0 + 256u) & 0xFFFFFFFFu;
      c.S6 = c.V0;
      c.V1 = (c.V1 + 64u) & 0xFFFFFFFFu;
      c.V0 = a.ReadU16(((c.S5 + 176u) & 0xFFFFFFFFu));
      c.S4 = c.V1;
      a.WriteU16(((c.S5 + 172u) & 0xFFFFFFFFu), (ushort)(c.S6));
      a.WriteU16(((c.S5 + 174u) & 0xFFFFFFFFu), (ushort)(c.S4));
      c.V0 = (c.V0 + 128u) & 0xFFFFFFFFu;
      c.S2 = c.V0;
      a.WriteU16(((c.S5 + 176u) & 0xFFFFFFFFu), (ushort)(c.S2));
    L13_5:
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.A0 = c.S6 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.RA = 0x801A19C0u;
      SoTN_main.rcos(c, m);
      var cosProd = (long)(int)c.S3 * (long)(int)c.V0;
      c.LO = (uint)cosProd;
      c.HI = (uint)(cosProd >> 32);
      c.A0 = c.S4 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V0 = (c.S3 + c.V0) & 0xFFFFFFFFu;
      c.V1 = c.V0 >> 31;
      c.V0 = (c.V0 + c.V1) & 0xFFFFFFFFu;
      c.V0 = (uint)((int)c.V0 >> 1);
      a.WriteU8(((c.FP + 0u) & 0xFFFFFFFFu), (byte)(c.V0));
      c.RA = 0x801A19ECu;
      SoTN_main.rsin(c, m);
      var sinProd = (long)(int)c.S3 * (long)(int)c.V0;
      c.LO = (uint)sinProd;
      c.HI = (uint)(sinProd >> 32);
      c.A0 = c.S2 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V0 = (c.S3 + c.V0) & 0xFFFFFFFFu;
      c.V1 = c.V0 >> 31;
      c.V0 = (c.V0 + c.V1) & 0xFFFFFFFFu;
      c.V0 = (uint)((int)c.V0 >> 1);
      a.WriteU8(((c.S7 - 1u) & 0xFFFFFFFFu), (byte)(c.V0));
      c.RA = 0x801A1A18u;
      SoTN_main.rcos(c, m);
      var cosProd2 = (long)(int)c.S3 * (long)(int)c.V0;
      c.LO = (uint)cosProd2;
      c.HI = (uint)(cosProd2 >> 32);
      c.S6 = (c.S6 + 64u) & 0xFFFFFFFFu;
      c.S4 = (c.S4 + 640u) & 0xFFFFFFFFu;
      c.S1 = (c.S1 + 1u) & 0xFFFFFFFFu;
      c.S2 = (c.S2 + 256u) & 0xFFFFFFFFu;
      c.FP = (c.FP + 12u) & 0xFFFFFFFFu;
      c.V0 = c.LO;
      c.V0 = (uint)((int)c.V0 >> 12);
      c.V0 = (c.S3 + c.V0) & 0xFFFFFFFFu;
      c.V1 = c.V0 >> 31;
      c.V0 = (c.V0 + c.V1) & 0xFFFFFFFFu;
      c.V0 = (uint)((int)c.V0 >> 1);
      a.WriteU8(((c.S7 + 0u) & 0xFFFFFFFFu), (byte)(c.V0));
      c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
      if (c.V0 == 0u) goto L13_6;
      c.S7 = (c.S7 + 12u) & 0xFFFFFFFFu;
      goto L13_5;
    L13_6:
      c.S7 = (c.S7 + 12u) & 0xFFFFFFFFu;
      // S4 points at the fourth record's first x/y pair, S2 at the stored offsets, S7/S6 hold the
      // centre and S0 holds the angle from +30.
      c.S4 = (c.S0 + 8u) & 0xFFFFFFFFu;
      c.S2 = (c.S5 + 144u) & 0xFFFFFFFFu;
      c.S1 = 0u;
      c.S7 = (uint)(short)a.ReadU16(((c.S5 + 2u) & 0xFFFFFFFFu));
      c.S0 = (uint)(short)a.ReadU16(((c.S5 + 30u) & 0xFFFFFFFFu));
      c.S6 = (uint)(short)a.ReadU16(((c.S5 + 6u) & 0xFFFFFFFFu));
      c.A0 = c.S0;
      c.RA = 0x801A1A78u;
      // S0 gets rsin of the angle and A1 gets rcos, both scaled so that 4096 is 1.
      SoTN_main.rsin(c, m);
      c.A0 = c.S0;
      c.S0 = c.V0;
      c.RA = 0x801A1A84u;
      SoTN_main.rcos(c, m);
      c.A1 = c.V0;
      // The first rotated x is (offx*cos - offy*sin) >> 12. An offset of (40, 0) with a cosine of
      // 4096 gives 40.
      c.A0 = (c.S5 + 146u) & 0xFFFFFFFFu;
      c.V0 = (uint)(short)a.ReadU16(((c.S2 + 0u) & 0xFFFFFFFFu));
      var cosMul = (long)(int)c.V0 * (long)(int)c.A1;
      c.LO = (uint)cosMul;
      c.HI = (uint)(cosMul >> 32);
      c.V0 = c.LO;
      c.V1 = (uint)(short)a.ReadU16(((c.A0 + 0u) & 0xFFFFFFFFu));
      var sinMul = (long)(int)c.V1 * (long)(int)c.S0;
      c.LO = (uint)sinMul;
      c.HI = (uint)(sinMul >> 32);
      c.V1 = c.LO;
      c.V0 = (c.V0 - c.V1) & 0xFFFFFFFFu;
      c.V0 = (uint)((int)c.V0 >> 12);
      // Execution continues at 0x801A1AB4 through the dispatcher, with V0 and the pointers set
      // above as they stand.
      ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A1AB4u);
    }
  }
}
