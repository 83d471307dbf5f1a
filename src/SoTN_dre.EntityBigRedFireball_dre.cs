/*
 * Two routines over emulated CPU registers and RAM: a fireball entity's per-frame update, and a
 * recursive quad subdivider. On its first call the fireball routine sets up the entity, derives a
 * speed from its byte at +133 and an angle at +128 (adjusted by the byte at +132), and turns them
 * into two components with rsin and rcos. On every call it then slows those components once a
 * counter reaches 13, moves and animates the entity, and destroys it when animation reports zero.
 * The subdivider splits four points and their texture coordinates into a 3×3 grid, projects each
 * of four sub-quads with RotTransPers4, and either recurses on them or copies finished records
 * into a linked list of output nodes. Both follow the MIPS convention: arguments in A0–A3 and
 * stack slots, result in V0, callee-saved registers restored in the epilogue.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_dre
{
  /// <summary>
  /// Per-frame update for the entity whose address arrives in A0; it is kept in S1 for the whole
  /// call, because S1 survives the nested helper calls while A0 does not.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void EntityBigRedFireball_dre(CpuContext context, IMemory memory)
  {
    PSMemory ram = (PSMemory)memory;

    // Prologue
    context.SP -= 32;
    // S1 and S0 are callee-saved and RA is overwritten by each nested call, so all three are
    // stored in the 32-byte frame before use and reloaded at the end.
    ram.WriteU32(context.SP + 20, context.S1);

    context.S1 = context.A0;
    ram.WriteU32(context.SP + 24, context.RA);
    ram.WriteU32(context.SP + 16, context.S0);
    // Only an entity whose halfword at +44 reads zero takes the setup block; every call, set up or
    // not, then goes on to the slowdown, move and animate steps.
    if(!((context.V0 = ram.ReadU16(context.S1 + 44)) != 0)) {
        // First run
        context.A0 = 0x80180000;
        context.A0 = context.A0 + 1136;
        context.RA = 0x8019F3F0;
        InitializeEntity_dre(context, memory);
        // The byte at +24 is read before the writes below and has 48 ORed in afterwards; +25
        // likewise gets 12 ORed in, so bits already set in both bytes are kept.
        context.V1 = ram.ReadU8(context.S1 + 24);
        context.V0 = 2;
        ram.WriteU16(context.S1 + 84, (ushort)(ushort)(context.V0 & 0xffff));
        context.V0 = 33206;
        ram.WriteU16(context.S1 + 22, (ushort)(ushort)(context.V0 & 0xffff));
        context.V0 = 112;
        ram.WriteU8(context.S1 + 108, (byte)(byte)(context.V0 & 0xff));
        context.V0 = 192;
        ram.WriteU16(context.S1 + 36, (ushort)(ushort)(context.V0 & 0xffff));
        context.V0 = ram.ReadU8(context.S1 + 25);
        context.V1 = context.V1 | 48;
        ram.WriteU8(context.S1 + 24, (byte)(byte)(context.V1 & 0xff));
        context.V1 = ram.ReadU8(context.S1 + 132);
        context.V0 = context.V0 | 12;
        ram.WriteU8(context.S1 + 25, (byte)(byte)(context.V0 & 0xff));
        context.V0 = 1;
        // The byte at +132 picks the heading adjustment: 1 may lower +133 and turn the angle back,
        // 2 turns the angle forward in proportion to +133, and any other value leaves both as they
        // are.
        if(context.V1 == context.V0) {
            context.V0 = 2;
        } else {
            context.V0 = 2;
            if(context.V1 == context.V0) {
                context.A0 = 0x2AAA0000;
                goto L_802AEA9C;
            }
            context.A0 = 0x2AAA0000;
            goto L_802AEAE8;
        }
        // Only when +133 is 4 or more is it lowered by 3 (adding 253 wraps within the byte) and
        // the angle at +128 turned back by 2048, half of the 4096-unit turn rsin and rcos use;
        // e.g. 5 becomes 2.
        context.V0 = ram.ReadU8(context.S1 + 133);
        context.V0 = (uint)(context.V0 < 4 ? 1 : 0);
        if(context.V0 != 0) {
            context.A0 = 0x2AAA0000;
            goto L_802AEAE8;
        }
        context.A0 = 0x2AAA0000;
        context.V0 = ram.ReadU8(context.S1 + 133);
        context.V1 = ram.ReadU16(context.S1 + 128);
        context.V0 = context.V0 + 253;
        context.V1 = context.V1 - 2048;
        ram.WriteU8(context.S1 + 133, (byte)(byte)(context.V0 & 0xff));
        ram.WriteU16(context.S1 + 128, (ushort)(ushort)(context.V1 & 0xffff));
        goto L_802AEAE8;
        // Adds +133 × 192 to the angle, built as ((v << 1) + v) << 6; e.g. a value of 3 adds 576.
        L_802AEA9C: ;
        context.V0 = ram.ReadU8(context.S1 + 133);
        context.V1 = context.V0 << 1;
        context.V1 = context.V1 + context.V0;
        context.V0 = ram.ReadU16(context.S1 + 128);
        context.V1 = context.V1 << 6;
        context.V0 = context.V0 + context.V1;
        ram.WriteU16(context.S1 + 128, (ushort)(ushort)(context.V0 & 0xffff));
        L_802AEAE8: ;
        // Computes the speed S0 = (+133 × 320) / 24 without a divide: 0x2AAAAAAB is the
        // fixed-point reciprocal of 6, HI keeps the product's upper word, the shift by 2 divides
        // by 4 more, and subtracting the sign word rounds toward zero. For +133 = 3: 960 gives HI
        // = 160, then S0 = 40.
        context.V0 = ram.ReadU8(context.S1 + 133);
        context.A0 = context.A0 | 43691;
        context.V1 = context.V0 << 2;
        context.V1 = context.V1 + context.V0;
        context.V1 = context.V1 << 6;
        long tmp_gt_802AEB2C = (long)(int)((int)(context.V1)) * (long)(int)((int)(context.A0));
        context.LO = (uint)(tmp_gt_802AEB2C);
        context.HI = (uint)(tmp_gt_802AEB2C >> 32);
        context.V0 = ram.ReadU16(context.S1 + 128);
        // Masking with 4095 keeps the angle inside one turn; the masked value is written back to
        // +128 and also copied to +30.
        context.V0 = context.V0 & 4095;
        ram.WriteU16(context.S1 + 128, (ushort)(ushort)(context.V0 & 0xffff));
        context.A0 = (uint)(short)ram.ReadU16(context.S1 + 128);
        context.V1 = (uint)((int)((int)(context.V1)) >> 31);
        ram.WriteU16(context.S1 + 30, (ushort)(ushort)(context.V0 & 0xffff));
        context.S0 = context.HI;
        context.S0 = (uint)((int)((int)(context.S0)) >> 2);
        context.S0 = context.S0 - context.V1;
        context.RA = 0x8019F4DC;
        // rsin returns the sine in V0 scaled so that 4096 stands for 1.0; its product with the
        // speed is stored as a 32-bit value at +8.
        rsin(context, memory);
        long tmp_gt_802AEB6C = (long)(int)((int)(context.S0)) * (long)(int)((int)(context.V0));
        context.LO = (uint)(tmp_gt_802AEB6C);
        context.HI = (uint)(tmp_gt_802AEB6C >> 32);
        context.A0 = (uint)(short)ram.ReadU16(context.S1 + 128);
        context.V0 = context.LO;
        ram.WriteU32(context.S1 + 8, context.V0);
        context.RA = 0x8019F4F0;
        // rcos gets the angle reloaded from +128 because A0 is not preserved across rsin; its
        // product is negated before being stored at +12, so angle 0 with a positive speed gives a
        // negative value there.
        rcos(context, memory);
        long tmp_gt_802AEB8C = (long)(int)((int)(context.S0)) * (long)(int)((int)(context.V0));
        context.LO = (uint)(tmp_gt_802AEB8C);
        context.HI = (uint)(tmp_gt_802AEB8C >> 32);
        context.V0 = context.LO;
        context.V0 = 0 - context.V0;
        ram.WriteU32(context.S1 + 12, context.V0);
    }
    // Once the halfword at +80 is 13 or more, both 32-bit values at +8 and +12 are cut to three
    // quarters on every call, so the slowdown compounds frame by frame.
    context.V0 = ram.ReadU16(context.S1 + 80);
    context.V0 = (uint)(context.V0 < 13 ? 1 : 0);
    if(context.V0 == 0) {
        context.V1 = ram.ReadU32(context.S1 + 8);
        // Adding 3 to a negative value before the arithmetic shift makes the divide by 4 round
        // toward zero like positive values do: -10 gives -7 >> 2 = -2, times 3 is -6, mirroring 10
        // giving 6.
        if((int)context.V1 < 0) {
            context.V1 = context.V1 + 3;
        }
        context.V1 = (uint)((int)((int)(context.V1)) >> 2);
        context.V0 = context.V1 << 1;
        context.A0 = ram.ReadU32(context.S1 + 12);
        context.V0 = context.V0 + context.V1;
        // Both branches store the new +8; only a negative +12 gets the +3 bias before its own
        // divide by 4.
        if((int)context.A0 >= 0) {
            ram.WriteU32(context.S1 + 8, context.V0);
        } else {
            ram.WriteU32(context.S1 + 8, context.V0);
            context.A0 = context.A0 + 3;
        }
        context.V1 = (uint)((int)((int)(context.A0)) >> 2);
        context.V0 = context.V1 << 1;
        context.V0 = context.V0 + context.V1;
        ram.WriteU32(context.S1 + 12, context.V0);
    }
    context.RA = 0x8019F55C;
    // MoveEntity_dre and AnimateEntity_dre reach the entity through S1, which stays valid across
    // calls; the animation call also receives 0x80180000 + 4568 in A0.
    MoveEntity_dre(context, memory);
    context.A0 = 0x80180000;
    context.A0 = context.A0 + 4568;
    context.A1 = context.S1;
    context.RA = 0x8019F56C;
    AnimateEntity_dre(context, memory);
    // A zero return from AnimateEntity_dre makes the entity destroy itself; nothing touches the
    // entity after DestroyEntity_dre, only the epilogue runs.
    if(context.V0 == 0) {
        context.A0 = context.S1;
        context.RA = 0x8019F57C;
        DestroyEntity_dre(context, memory);
    }
    // Restores RA, S1 and S0 and releases the frame, the reverse of the prologue.
    context.RA = ram.ReadU32(context.SP + 24);
    context.S1 = ram.ReadU32(context.SP + 20);
    context.S0 = ram.ReadU32(context.SP + 16);
    context.SP = context.SP + 32;
  }

  /// <summary>
  /// Recursive subdivider. A0–A3 point to four 8-byte points (x, y, z halfwords at +0, +2, +4) read
  /// unaligned; stack arguments give a 52-byte source record, a level count, the current node of a
  /// linked list of output records, and a scratch buffer. V0 returns the next unused list node, or
  /// 0 once the list has run out.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void UnkRecursivePrimFunc1_dre(CpuContext context, IMemory memory)
  {
    PSMemory ram = (PSMemory)memory;

    // Prologue
    context.SP -= 128;

    context.T0 = context.A0;
    // With the 128-byte frame allocated, the caller's argument slots start at SP+144: +144 is the
    // source record, +148 the level count (reread later), +152 the output list node and +156 the
    // scratch buffer.
    context.T3 = ram.ReadU32(context.SP + 152);
    context.T4 = ram.ReadU32(context.SP + 156);
    context.T5 = ram.ReadU32(context.SP + 144);
    context.T1 = context.A1;
    ram.WriteU32(context.SP + 124, context.RA);
    ram.WriteU32(context.SP + 120, context.FP);
    ram.WriteU32(context.SP + 116, context.S7);
    ram.WriteU32(context.SP + 112, context.S6);
    ram.WriteU32(context.SP + 108, context.S5);
    ram.WriteU32(context.SP + 104, context.S4);
    ram.WriteU32(context.SP + 100, context.S3);
    ram.WriteU32(context.SP + 96, context.S2);
    ram.WriteU32(context.SP + 92, context.S1);

    // An empty output list ends the call at once with V0 = 0; S0 is saved on both paths because
    // the shared epilogue restores it.
    if(context.T3 == 0) {
        ram.WriteU32(context.SP + 88, context.S0);
        goto L_802ED22C;
    }
    ram.WriteU32(context.SP + 88, context.S0);
    // The scratch buffer is split into 52 bytes at T2 for the working record, 72 bytes at S5 for a
    // 3×3 grid of 8-byte points and 20 bytes at S6 for a 3×3 grid of u/v pairs; buffer+144 onward
    // goes to the next level, so each recursion level needs 144 bytes.
    context.T2 = context.T4;
    context.T4 = context.T4 + 52;
    context.S5 = context.T4;
    context.T4 = context.T4 + 72;
    // The four corner points are copied with unaligned left/right word pairs into grid slots 0, 2,
    // 6 and 8 (offsets 0, 16, 48, 64), numbering the grid row by row.
    context.V0 = ram.ReadWordLeft(context.V0, context.T0 + 3);
    context.V0 = ram.ReadWordRight(context.V0, context.T0);
    context.V1 = ram.ReadWordLeft(context.V1, context.T0 + 7);
    context.V1 = ram.ReadWordRight(context.V1, context.T0 + 4);
    ram.WriteWordLeft(context.S5 + 3, context.V0);
    ram.WriteWordRight(context.S5, context.V0);
    ram.WriteWordLeft(context.S5 + 7, context.V1);
    ram.WriteWordRight(context.S5 + 4, context.V1);
    context.V0 = ram.ReadWordLeft(context.V0, context.T1 + 3);
    context.V0 = ram.ReadWordRight(context.V0, context.T1);
    context.V1 = ram.ReadWordLeft(context.V1, context.T1 + 7);
    context.V1 = ram.ReadWordRight(context.V1, context.T1 + 4);
    ram.WriteWordLeft(context.S5 + 19, context.V0);
    ram.WriteWordRight(context.S5 + 16, context.V0);
    ram.WriteWordLeft(context.S5 + 23, context.V1);
    ram.WriteWordRight(context.S5 + 20, context.V1);
    context.V0 = ram.ReadWordLeft(context.V0, context.A2 + 3);
    context.V0 = ram.ReadWordRight(context.V0, context.A2);
    context.V1 = ram.ReadWordLeft(context.V1, context.A2 + 7);
    context.V1 = ram.ReadWordRight(context.V1, context.A2 + 4);
    ram.WriteWordLeft(context.S5 + 51, context.V0);
    ram.WriteWordRight(context.S5 + 48, context.V0);
    ram.WriteWordLeft(context.S5 + 55, context.V1);
    ram.WriteWordRight(context.S5 + 52, context.V1);
    context.V0 = ram.ReadWordLeft(context.V0, context.A3 + 3);
    context.V0 = ram.ReadWordRight(context.V0, context.A3);
    context.V1 = ram.ReadWordLeft(context.V1, context.A3 + 7);
    context.V1 = ram.ReadWordRight(context.V1, context.A3 + 4);
    ram.WriteWordLeft(context.S5 + 67, context.V0);
    ram.WriteWordRight(context.S5 + 64, context.V0);
    ram.WriteWordLeft(context.S5 + 71, context.V1);
    ram.WriteWordRight(context.S5 + 68, context.V1);
    context.S6 = context.T4;
    context.T4 = context.T4 + 20;
    context.A3 = context.T2;
    context.A2 = context.T5;
    // T0 marks byte 48 of the source record, the end test for the 16-byte copy loop further down.
    context.T0 = context.A2 + 48;
    // Each midpoint is (a + b + 1) >> 1 per coordinate, rounding halves upward: 3 and 6 give 5, -3
    // and -6 give -4. Edge slots come first (1 from 0 and 2, 7 from 6 and 8, 3 from 0 and 6, 5
    // from 2 and 8), then centre slot 4 from slots 3 and 5, which must already be written.
    context.V0 = (uint)(short)ram.ReadU16(context.S5);
    context.V1 = (uint)(short)ram.ReadU16(context.S5 + 16);
    context.A0 = (uint)(short)ram.ReadU16(context.S5 + 18);
    context.V0 = context.V0 + context.V1;
    context.V0 = context.V0 + 1;
    context.V1 = (uint)(short)ram.ReadU16(context.S5 + 2);
    context.V0 = (uint)((int)((int)(context.V0)) >> 1);
    ram.WriteU16(context.S5 + 8, (ushort)(ushort)(context.V0 & 0xffff));
    context.V0 = (uint)(short)ram.ReadU16(context.S5 + 4);
    context.V1 = context.V1 + context.A0;
    context.V1 = context.V1 + 1;
    context.A0 = (uint)(short)ram.ReadU16(context.S5 + 20);
    context.V1 = (uint)((int)((int)(context.V1)) >> 1);
    ram.WriteU16(context.S5 + 10, (ushort)(ushort)(context.V1 & 0xffff));
    context.V1 = (uint)(short)ram.ReadU16(context.S5 + 48);
    context.V0 = context.V0 + context.A0;
    context.V0 = context.V0 + 1;
    context.A0 = (uint)(short)ram.ReadU16(context.S5 + 64);
    context.V0 = (uint)((int)((int)(context.V0)) >> 1);
    ram.WriteU16(context.S5 + 12, (ushort)(ushort)(context.V0 & 0xffff));
    context.V0 = (uint)(short)ram.ReadU16(context.S5 + 50);
    context.V1 = context.V1 + context.A0;
    context.V1 = context.V1 + 1;
    context.A0 = (uint)(short)ram.ReadU16(context.S5 + 66);
    context.V1 = (uint)((int)((int)(context.V1)) >> 1);
    ram.WriteU16(context.S5 + 56, (ushort)(ushort)(context.V1 & 0xffff));
    context.V1 = (uint)(short)ram.ReadU16(context.S5 + 52);
    context.V0 = context.V0 + context.A0;
    context.V0 = context.V0 + 1;
    context.A0 = (uint)(short)ram.ReadU16(context.S5 + 68);
    context.V0 = (uint)((int)((int)(context.V0)) >> 1);
    ram.WriteU16(context.S5 + 58, (ushort)(ushort)(context.V0 & 0xffff));
    context.V0 = (uint)(short)ram.ReadU16(context.S5);
    context.V1 = context.V1 + context.A0;
    context.V1 = context.V1 + 1;
    context.A0 = (uint)(short)ram.ReadU16(context.S5 + 48);
    context.V1 = (uint)((int)((int)(context.V1)) >> 1);
    ram.WriteU16(context.S5 + 60, (ushort)(ushort)(context.V1 & 0xffff));
    context.V1 = (uint)(short)ram.ReadU16(context.S5 + 2);
    context.V0 = context.V0 + context.A0;
    context.V0 = context.V0 + 1;
    context.A0 = (uint)(short)ram.ReadU16(context.S5 + 50);
    context.V0 = (uint)((int)((int)(context.V0)) >> 1);
    ram.WriteU16(context.S5 + 24, (ushort)(ushort)(context.V0 & 0xffff));
    context.V0 = (uint)(short)ram.ReadU16(context.S5 + 4);
    context.V1 = context.V1 + context.A0;
    context.V1 = context.V1 + 1;
    context.A0 = (uint)(short)ram.ReadU16(context.S5 + 52);
    context.V1 = (uint)((int)((int)(context.V1)) >> 1);
    ram.WriteU16(context.S5 + 26, (ushort)(ushort)(context.V1 & 0xffff));
    context.V0 = context.V0 + context.A0;
    context.V0 = context.V0 + 1;
    context.V0 = (uint)((int)((int)(context.V0)) >> 1);
    ram.WriteU16(context.S5 + 28, (ushort)(ushort)(context.V0 & 0xffff));
    context.V0 = (uint)(short)ram.ReadU16(context.S5 + 16);
    context.V1 = (uint)(short)ram.ReadU16(context.S5 + 64);
    context.A0 = (uint)(short)ram.ReadU16(context.S5 + 66);
    context.V0 = context.V0 + context.V1;
    context.V0 = context.V0 + 1;
    context.V1 = (uint)(short)ram.ReadU16(context.S5 + 18);
    context.V0 = (uint)((int)((int)(context.V0)) >> 1);
    ram.WriteU16(context.S5 + 40, (ushort)(ushort)(context.V0 & 0xffff));
    context.V0 = (uint)(short)ram.ReadU16(context.S5 + 20);
    context.V1 = context.V1 + context.A0;
    context.V1 = context.V1 + 1;
    context.A0 = (uint)(short)ram.ReadU16(context.S5 + 68);
    context.V1 = (uint)((int)((int)(context.V1)) >> 1);
    ram.WriteU16(context.S5 + 42, (ushort)(ushort)(context.V1 & 0xffff));
    context.V1 = (uint)(short)ram.ReadU16(context.S5 + 24);
    context.V0 = context.V0 + context.A0;
    context.V0 = context.V0 + 1;
    context.A0 = (uint)(short)ram.ReadU16(context.S5 + 40);
    context.V0 = (uint)((int)((int)(context.V0)) >> 1);
    ram.WriteU16(context.S5 + 44, (ushort)(ushort)(context.V0 & 0xffff));
    context.V0 = (uint)(short)ram.ReadU16(context.S5 + 42);
    context.V1 = context.V1 + context.A0;
    context.V1 = context.V1 + 1;
    context.A0 = (uint)(short)ram.ReadU16(context.S5 + 26);
    context.V1 = (uint)((int)((int)(context.V1)) >> 1);
    ram.WriteU16(context.S5 + 32, (ushort)(ushort)(context.V1 & 0xffff));
    context.V1 = (uint)(short)ram.ReadU16(context.S5 + 44);
    context.A0 = context.A0 + context.V0;
    context.A0 = context.A0 + 1;
    context.V0 = (uint)(short)ram.ReadU16(context.S5 + 28);
    context.A0 = (uint)((int)((int)(context.A0)) >> 1);
    ram.WriteU16(context.S5 + 34, (ushort)(ushort)(context.A0 & 0xffff));
    context.V0 = context.V0 + context.V1;
    context.V0 = context.V0 + 1;
    context.V0 = (uint)((int)((int)(context.V0)) >> 1);
    ram.WriteU16(context.S5 + 36, (ushort)(ushort)(context.V0 & 0xffff));
    // The corner texture coordinates come from bytes 12/13, 24/25, 36/37 and 48/49 of the source
    // record and go to slots 0, 2, 6 and 8 of the S6 grid.
    context.V0 = (uint)(sbyte)ram.ReadU8(context.T5 + 12);
    context.V1 = (uint)(sbyte)ram.ReadU8(context.T5 + 13);
    ram.WriteU8(context.S6, (byte)(byte)(context.V0 & 0xff));
    ram.WriteU8(context.S6 + 1, (byte)(byte)(context.V1 & 0xff));
    context.V0 = (uint)(sbyte)ram.ReadU8(context.T5 + 24);
    context.V1 = (uint)(sbyte)ram.ReadU8(context.T5 + 25);
    ram.WriteU8(context.S6 + 4, (byte)(byte)(context.V0 & 0xff));
    ram.WriteU8(context.S6 + 5, (byte)(byte)(context.V1 & 0xff));
    context.V0 = (uint)(sbyte)ram.ReadU8(context.T5 + 36);
    context.V1 = (uint)(sbyte)ram.ReadU8(context.T5 + 37);
    ram.WriteU8(context.S6 + 12, (byte)(byte)(context.V0 & 0xff));
    ram.WriteU8(context.S6 + 13, (byte)(byte)(context.V1 & 0xff));
    context.V0 = (uint)(sbyte)ram.ReadU8(context.T5 + 48);
    context.V1 = (uint)(sbyte)ram.ReadU8(context.T5 + 49);
    ram.WriteU8(context.S6 + 16, (byte)(byte)(context.V0 & 0xff));
    ram.WriteU8(context.S6 + 17, (byte)(byte)(context.V1 & 0xff));
    // The texture grid is filled the same way on unsigned bytes and in the same slot order, with
    // centre slot 4 made from slots 3 and 5; e.g. u values 10 and 31 give 21.
    context.V0 = ram.ReadU8(context.S6);
    context.V1 = ram.ReadU8(context.S6 + 4);
    context.A0 = ram.ReadU8(context.S6 + 5);
    context.V0 = context.V0 + context.V1;
    context.V0 = context.V0 + 1;
    context.V1 = ram.ReadU8(context.S6 + 1);
    context.V0 = (uint)((int)((int)(context.V0)) >> 1);
    ram.WriteU8(context.S6 + 2, (byte)(byte)(context.V0 & 0xff));
    context.V0 = ram.ReadU8(context.S6 + 12);
    context.V1 = context.V1 + context.A0;
    context.V1 = context.V1 + 1;
    context.A0 = ram.ReadU8(context.S6 + 16);
    context.V1 = (uint)((int)((int)(context.V1)) >> 1);
    ram.WriteU8(context.S6 + 3, (byte)(byte)(context.V1 & 0xff));
    context.V0 = context.V0 + context.A0;
    context.V0 = context.V0 + 1;
    context.V0 = (uint)((int)((int)(context.V0)) >> 1);
    ram.WriteU8(context.S6 + 14, (byte)(byte)(context.V0 & 0xff));
    context.V0 = ram.ReadU8(context.S6 + 13);
    context.V1 = ram.ReadU8(context.S6 + 17);
    context.A0 = ram.ReadU8(context.S6 + 12);
    context.V0 = context.V0 + context.V1;
    context.V0 = context.V0 + 1;
    context.V1 = ram.ReadU8(context.S6);
    context.V0 = (uint)((int)((int)(context.V0)) >> 1);
    ram.WriteU8(context.S6 + 15, (byte)(byte)(context.V0 & 0xff));
    context.V0 = ram.ReadU8(context.S6 + 1);
    context.V1 = context.V1 + context.A0;
    context.V1 = context.V1 + 1;
    context.A0 = ram.ReadU8(context.S6 + 13);
    context.V1 = (uint)((int)((int)(context.V1)) >> 1);
    ram.WriteU8(context.S6 + 6, (byte)(byte)(context.V1 & 0xff));
    context.V1 = ram.ReadU8(context.S6 + 4);
    context.V0 = context.V0 + context.A0;
    context.V0 = context.V0 + 1;
    context.A0 = ram.ReadU8(context.S6 + 16);
    context.V0 = (uint)((int)((int)(context.V0)) >> 1);
    ram.WriteU8(context.S6 + 7, (byte)(byte)(context.V0 & 0xff));
    context.V0 = ram.ReadU8(context.S6 + 5);
    context.V1 = context.V1 + context.A0;
    context.V1 = context.V1 + 1;
    context.A0 = ram.ReadU8(context.S6 + 17);
    context.V1 = (uint)((int)((int)(context.V1)) >> 1);
    ram.WriteU8(context.S6 + 10, (byte)(byte)(context.V1 & 0xff));
    context.V1 = ram.ReadU8(context.S6 + 6);
    context.V0 = context.V0 + context.A0;
    context.V0 = context.V0 + 1;
    context.A0 = ram.ReadU8(context.S6 + 10);
    context.V0 = (uint)((int)((int)(context.V0)) >> 1);
    ram.WriteU8(context.S6 + 11, (byte)(byte)(context.V0 & 0xff));
    context.V0 = ram.ReadU8(context.S6 + 7);
    context.V1 = context.V1 + context.A0;
    context.V1 = context.V1 + 1;
    context.A0 = ram.ReadU8(context.S6 + 11);
    context.V1 = (uint)((int)((int)(context.V1)) >> 1);
    ram.WriteU8(context.S6 + 8, (byte)(byte)(context.V1 & 0xff));
    context.V0 = context.V0 + context.A0;
    context.V0 = context.V0 + 1;
    context.V0 = (uint)((int)((int)(context.V0)) >> 1);
    ram.WriteU8(context.S6 + 9, (byte)(byte)(context.V0 & 0xff));
    // Copies the whole 52-byte source record into the working record at T2: three 16-byte passes
    // up to byte 48, then the last word after the loop.
    while(true) {
        Interrupts.Poll(context, memory);
        context.V0 = ram.ReadU32(context.A2);
        context.V1 = ram.ReadU32(context.A2 + 4);
        context.A0 = ram.ReadU32(context.A2 + 8);
        context.A1 = ram.ReadU32(context.A2 + 12);
        ram.WriteU32(context.A3, context.V0);
        ram.WriteU32(context.A3 + 4, context.V1);
        ram.WriteU32(context.A3 + 8, context.A0);
        ram.WriteU32(context.A3 + 12, context.A1);
        context.A2 = context.A2 + 16;
        if(context.A2 == context.T0) break;
        context.A3 = context.A3 + 16;
    }
    // The loop exits with A3 still on the last 16-byte block, so it is advanced once more before
    // the word at byte 48 is copied.
    context.A3 = context.A3 + 16;
    context.V0 = ram.ReadU32(context.A2);
    ram.WriteU32(context.A3, context.V0);
    // S4 walks a table at 0x80180000 + 4936 holding four halfword grid indices per sub-quad; the
    // counter at SP+48 runs the loop four times, and SP+56 keeps T2+48 as the end test for the
    // leaf copy below.
    context.S4 = 0x80180000;
    context.S4 = context.S4 + 4936;
    ram.WriteU32(context.SP + 48, 0);
    context.T6 = context.T2 + 48;
    ram.WriteU32(context.SP + 56, context.T6);
    L_802ED190: ;
    Interrupts.Poll(context, memory);
    // Reads this sub-quad's four grid indices and advances S4 by 8 to the next entry.
    context.S0 = (uint)(short)ram.ReadU16(context.S4);
    context.S4 = context.S4 + 2;
    context.S1 = (uint)(short)ram.ReadU16(context.S4);
    context.S4 = context.S4 + 2;
    context.S2 = (uint)(short)ram.ReadU16(context.S4);
    context.S4 = context.S4 + 2;
    context.S3 = (uint)(short)ram.ReadU16(context.S4);
    context.S4 = context.S4 + 2;
    // Stack arguments for RotTransPers4: four outputs into the working record at +8, +20, +32 and
    // +44, and two scratch words at SP+40 and SP+44. T2, T3 and T4 are parked at SP+72..80 because
    // the call may overwrite temporaries.
    context.V0 = context.T2 + 8;
    ram.WriteU32(context.SP + 16, context.V0);
    context.V0 = context.T2 + 20;
    ram.WriteU32(context.SP + 20, context.V0);
    context.V0 = context.T2 + 32;
    ram.WriteU32(context.SP + 24, context.V0);
    context.V0 = context.T2 + 44;
    ram.WriteU32(context.SP + 28, context.V0);
    context.V0 = context.SP + 40;
    ram.WriteU32(context.SP + 32, context.V0);
    context.V0 = context.SP + 44;
    ram.WriteU32(context.SP + 36, context.V0);
    ram.WriteU32(context.SP + 72, context.T2);
    ram.WriteU32(context.SP + 76, context.T3);
    ram.WriteU32(context.SP + 80, context.T4);
    // Index × 8 turns each grid index into its point's address in S5; FP and S7 survive the call,
    // while T0 and T1 are saved on the stack and reloaded after it.
    context.V0 = context.S0 << 3;
    context.T1 = context.S5 + context.V0;
    context.A0 = context.T1;
    context.V0 = context.S1 << 3;
    context.T0 = context.S5 + context.V0;
    context.A1 = context.T0;
    context.V0 = context.S2 << 3;
    context.FP = context.S5 + context.V0;
    context.A2 = context.FP;
    context.V0 = context.S3 << 3;
    context.S7 = context.S5 + context.V0;
    context.A3 = context.S7;
    ram.WriteU32(context.SP + 64, context.T0);
    ram.WriteU32(context.SP + 68, context.T1);
    context.RA = 0x8019F9F8;
    RotTransPers4(context, memory);
    // Index × 2 selects the matching u/v pair in the S6 grid; the pairs go to the same record
    // bytes the corners were read from, so the working record now describes this sub-quad.
    context.S0 = context.S0 << 1;
    context.S0 = context.S0 + context.S6;
    context.S1 = context.S1 << 1;
    context.S1 = context.S1 + context.S6;
    context.S2 = context.S2 << 1;
    context.S2 = context.S2 + context.S6;
    context.S3 = context.S3 << 1;
    context.T2 = ram.ReadU32(context.SP + 72);
    context.S3 = context.S3 + context.S6;
    context.V1 = (uint)(sbyte)ram.ReadU8(context.S0);
    context.A0 = (uint)(sbyte)ram.ReadU8(context.S0 + 1);
    ram.WriteU8(context.T2 + 12, (byte)(byte)(context.V1 & 0xff));
    ram.WriteU8(context.T2 + 13, (byte)(byte)(context.A0 & 0xff));
    context.V1 = (uint)(sbyte)ram.ReadU8(context.S1);
    context.A0 = (uint)(sbyte)ram.ReadU8(context.S1 + 1);
    ram.WriteU8(context.T2 + 24, (byte)(byte)(context.V1 & 0xff));
    ram.WriteU8(context.T2 + 25, (byte)(byte)(context.A0 & 0xff));
    context.V1 = (uint)(sbyte)ram.ReadU8(context.S2);
    context.A0 = (uint)(sbyte)ram.ReadU8(context.S2 + 1);
    ram.WriteU8(context.T2 + 36, (byte)(byte)(context.V1 & 0xff));
    ram.WriteU8(context.T2 + 37, (byte)(byte)(context.A0 & 0xff));
    context.V1 = (uint)(sbyte)ram.ReadU8(context.S3);
    context.A0 = (uint)(sbyte)ram.ReadU8(context.S3 + 1);
    ram.WriteU8(context.T2 + 48, (byte)(byte)(context.V1 & 0xff));
    ram.WriteU8(context.T2 + 49, (byte)(byte)(context.A0 & 0xff));
    // V1 keeps RotTransPers4's return value; the level count at SP+148 chooses between recursing
    // (any value other than 1) and emitting (exactly 1).
    context.V1 = context.V0;
    context.V0 = 1;
    context.T0 = ram.ReadU32(context.SP + 64);
    context.T1 = ram.ReadU32(context.SP + 68);
    context.T3 = ram.ReadU32(context.SP + 76);
    context.T6 = ram.ReadU32(context.SP + 148);
    context.T4 = ram.ReadU32(context.SP + 80);
    if(context.T6 != context.V0) {
        context.A0 = context.T1;
        goto L_802ED220;
    }
    context.A0 = context.T1;
    // At the last level a sub-quad whose return value is zero or negative is skipped without using
    // a list node.
    if((int)context.V1 <= 0) {
        context.A3 = context.T3;
        goto L_802ED298;
    }
    context.A3 = context.T3;
    // The node's first word is saved, the 52-byte working record is copied over the node, then
    // that word is put back and followed as the next node; a zero link ends the whole call with V0
    // = 0.
    context.T0 = ram.ReadU32(context.T3);
    context.A2 = context.T2;
    while(true) {
        Interrupts.Poll(context, memory);
        context.V0 = ram.ReadU32(context.A2);
        context.V1 = ram.ReadU32(context.A2 + 4);
        context.A0 = ram.ReadU32(context.A2 + 8);
        context.A1 = ram.ReadU32(context.A2 + 12);
        ram.WriteU32(context.A3, context.V0);
        ram.WriteU32(context.A3 + 4, context.V1);
        ram.WriteU32(context.A3 + 8, context.A0);
        ram.WriteU32(context.A3 + 12, context.A1);
        context.A2 = context.A2 + 16;
        context.T6 = ram.ReadU32(context.SP + 56);
        if(context.A2 == context.T6) break;
        context.A3 = context.A3 + 16;
    }
    // Same finishing step as the first copy: advance A3 past the last block, then copy the word at
    // byte 48.
    context.A3 = context.A3 + 16;
    context.V0 = ram.ReadU32(context.A2);
    ram.WriteU32(context.A3, context.V0);
    ram.WriteU32(context.T3, context.T0);
    context.T3 = context.T0;
    if(context.T3 != 0) goto L_802ED298;
    L_802ED22C: ;
    context.V0 = 0;
    goto L_802ED2A4;
    // Recursion: the sub-quad's four point addresses become A0–A3, the working record becomes the
    // child's source, the count drops by one, and the current node and the rest of the scratch
    // buffer are passed on. Each level multiplies the leaves by four, so a count of 2 fills at
    // most 16 nodes.
    L_802ED220: ;
    context.A1 = context.T0;
    context.A2 = context.FP;
    context.T6 = ram.ReadU32(context.SP + 148);
    context.A3 = context.S7;
    ram.WriteU32(context.SP + 16, context.T2);
    ram.WriteU32(context.SP + 24, context.T3);
    ram.WriteU32(context.SP + 28, context.T4);
    ram.WriteU32(context.SP + 72, context.T2);
    ram.WriteU32(context.SP + 80, context.T4);
    context.V0 = context.T6 - 1;
    ram.WriteU32(context.SP + 20, context.V0);
    context.RA = 0x8019FB18;
    UnkRecursivePrimFunc1_dre(context, memory);
    // The child's return value becomes the current node; if it is 0, later children get an empty
    // list and return 0 at once. T2 and T4 are reloaded because the child may have changed them.
    context.T3 = context.V0;
    context.T4 = ram.ReadU32(context.SP + 80);
    context.T2 = ram.ReadU32(context.SP + 72);
    L_802ED298: ;
    // After the fourth sub-quad V0 returns the node following the last one filled, so the caller
    // can keep using the same list.
    context.T6 = ram.ReadU32(context.SP + 48);
    context.T6 = context.T6 + 1;
    context.V0 = (uint)((int)((int)(context.T6)) < (int)(4) ? 1 : 0);
    if(context.V0 != 0) {
        ram.WriteU32(context.SP + 48, context.T6);
        goto L_802ED190;
    }
    ram.WriteU32(context.SP + 48, context.T6);
    context.V0 = context.T3;
    L_802ED2A4: ;
    // Restores RA, FP and S0–S7 from the frame and releases its 128 bytes.
    context.RA = ram.ReadU32(context.SP + 124);
    context.FP = ram.ReadU32(context.SP + 120);
    context.S7 = ram.ReadU32(context.SP + 116);
    context.S6 = ram.ReadU32(context.SP + 112);
    context.S5 = ram.ReadU32(context.SP + 108);
    context.S4 = ram.ReadU32(context.SP + 104);
    context.S3 = ram.ReadU32(context.SP + 100);
    context.S2 = ram.ReadU32(context.SP + 96);
    context.S1 = ram.ReadU32(context.SP + 92);
    context.S0 = ram.ReadU32(context.SP + 88);
    context.SP = context.SP + 128;
  }
}
