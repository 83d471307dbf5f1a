/*
 * Entity behaviours written against an emulated register context (CpuContext) and PSMemory, with
 * arguments and results passed in registers and extra arguments on the stack. Two spawner routines
 * allocate child entities in a loop and fill in their fields from the parent entity and lookup
 * tables. Two per-frame updates do one-time setup while the step halfword at +44 is zero, then
 * move the entity by its velocity each frame and destroy it after a frame limit. A third update
 * builds and tracks a linked chain of records and spawns an explosion through the first spawner,
 * and a final helper applies motion, probes a point and bounces. Each routine lowers SP, spills
 * the registers it uses and restores them before returning.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
#pragma warning disable CS0162
#pragma warning disable CS0219
#pragma warning disable SYSLIB1054
#pragma warning disable 649

namespace Recompiled {

public static partial class SoTN_rtop {
//None_Start
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityExplosionVariantsSpawner_rtop(CpuContext c, IMemory m) { PSMemory a=(PSMemory)m;
// The frame is 0x40 bytes, so SP+80, SP+84 and SP+88 read the caller's SP+16, SP+20 and SP+24,
// where callers such as EntityOlroxDrool_rtop store the fifth to seventh arguments.
c.SP -= 0x40u;
        c.V1 = a.ReadU32((uint)(c.SP + 80)); 
        a.WriteU32((uint)(c.SP + 36), (uint)c.S3); 
        // Register roles for the rest of the routine: S3 is the parent entity, S4 the count (low
        // byte), S7 the value for +48, A3 an x offset.
        c.S3 = c.A0; 
        a.WriteU32((uint)(c.SP + 24), (uint)c.S0); 
        c.S0 = 0; 
        a.WriteU32((uint)(c.SP + 40), (uint)c.S4); 
        c.S4 = c.A1; 
        a.WriteU32((uint)(c.SP + 52), (uint)c.S7); 
        a.WriteU32((uint)(c.SP + 60), (uint)c.RA); 
        a.WriteU32((uint)(c.SP + 56), (uint)c.FP); 
        a.WriteU32((uint)(c.SP + 48), (uint)c.S6); 
        a.WriteU32((uint)(c.SP + 44), (uint)c.S5); 
        a.WriteU32((uint)(c.SP + 32), (uint)c.S2); 
        a.WriteU32((uint)(c.SP + 28), (uint)c.S1); 
        c.V0 = a.ReadU16((uint)(c.S3 + 6)); 
        c.S2 = a.ReadU8((uint)(c.SP + 84)); 
        // FP is the child y: the parent's +6 halfword plus the stack argument at caller SP+16.
        c.FP = c.V0 + c.V1; 
        c.V0 = a.ReadU16((uint)(c.S3 + 2)); 
        c.V1 = a.ReadU32((uint)(c.SP + 88)); 
        // The first child's x is the parent's +2 halfword plus A3.
        c.A0 = c.V0 + c.A3; 
        c.V0 = c.S4 & 0xFF; 
        // A count whose low byte is zero skips the loop, so no entity is allocated.
        if ((uint)c.V0 <= 0) {
            c.S7 = c.A2; 
        } else {
            c.S7 = c.A2; 
            // S5 and S5+0x1780 bound the range AllocEntity_rtop searches, passed in A0 and A1 on
            // each pass.
            c.S5 = 0x80080000;c.S5 -= 0x56A8;
            c.V0 = c.V1 << 16; 
            // Only the low 16 bits of the stack argument at caller SP+24 count, sign-extended:
            // 0x0008 steps x by +8 and 0xFFF8 steps it by -8.
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0; 
        //loop_3:
while (true) { Interrupts.Poll(c,m);
        c.A0 = c.S5; 
        c.A1 = c.S5 + 0x1780; 
        c.RA = 0x801A99AC;AllocEntity_rtop(c,m);
        c.A0 = c.V0; 
        // A zero result means no entity could be allocated; that pass writes nothing but still
        // counts, so fewer than count children may appear.
        if (c.A0 == 0) {
            c.V0 = 0x14; 
        } else {
            c.V0 = 0x14; 
            a.WriteU16((uint)(c.A0 + 38), (ushort)c.V0); 
            c.V0 = 0x801B0000;c.V0 -= 0x64BC;
            a.WriteU32((uint)(c.A0 + 40), (uint)c.V0); 
            c.V0 = c.S7 & 0xFF; 
            a.WriteU16((uint)(c.A0 + 48), (ushort)c.V0); 
            // +148 receives the variant index, the base byte S2 plus the loop index; with base 3,
            // three children get 3, 4, 5.
            c.V0 = c.S2 + c.S0; 
            a.WriteU8((uint)(c.A0 + 148), (byte)c.V0); 
            c.V0 = c.S2 + c.S0; 
            // The variant index times two selects a halfword in the table at 0x80181288, copied to
            // both +26 and +28; index 4 reads offset 0x1290.
            c.V0 = (uint)(c.V0 << 1); 
            a.WriteU16((uint)(c.A0 + 2), (ushort)c.S1); 
            a.WriteU16((uint)(c.A0 + 6), (ushort)c.FP); 
            c.At = 0x80180000; 
            c.At += (uint)c.V0;
            c.V1 = a.ReadU16((uint)(c.At + 0x1288)); 
            c.V0 = 3; 
            a.WriteU8((uint)(c.A0 + 25), (byte)c.V0); 
            a.WriteU16((uint)(c.A0 + 26), (ushort)c.V1); 
            a.WriteU16((uint)(c.A0 + 28), (ushort)c.V1); 
            // Each child gets the parent's +36 halfword plus one.
            c.V0 = a.ReadU16((uint)(c.S3 + 36)); 
            c.V0 = c.V0 + 1; 
            a.WriteU16((uint)(c.A0 + 36), (ushort)c.V0); 
        }
        //loop_continue_4:
        c.S0 = c.S0 + 1; 
        c.V0 = c.S4 & 0xFF; 
        // The count is masked to a byte and compared signed, so the loop runs exactly count passes
        // for counts 1 to 255.
        c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0); 
        if (c.V0==0) break;
        // With x 100 and step 8, children land at 100, 108, 116.
        c.S1 = c.S1 + c.S6; 
}
        //loop_continue_4_end:
        c.S1 = c.S1 + c.S6; 
        }
        //block_8:
        c.RA = a.ReadU32((uint)(c.SP + 60)); 
        // Saved registers come back from the same slots they were spilled to, which callers rely
        // on.
        c.FP = a.ReadU32((uint)(c.SP + 56)); 
        c.S7 = a.ReadU32((uint)(c.SP + 52)); 
        c.S6 = a.ReadU32((uint)(c.SP + 48)); 
        c.S5 = a.ReadU32((uint)(c.SP + 44)); 
        c.S4 = a.ReadU32((uint)(c.SP + 40)); 
        c.S3 = a.ReadU32((uint)(c.SP + 36)); 
        c.S2 = a.ReadU32((uint)(c.SP + 32)); 
        c.S1 = a.ReadU32((uint)(c.SP + 28)); 
        c.S0 = a.ReadU32((uint)(c.SP + 24)); 
//return:
        c.SP += 0x40;
return;}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityGreyPuffSpawner_rtop(CpuContext c, IMemory m) { PSMemory a=(PSMemory)m;
// The 0x38-byte frame puts SP+72 and SP+80 at the caller's SP+16 and SP+24; caller SP+20 is not
// read here, and A2 is not used.
c.SP -= 0x38u;
        c.V1 = a.ReadU32((uint)(c.SP + 72)); 
        a.WriteU32((uint)(c.SP + 32), (uint)c.S2); 
        c.S2 = c.A0; 
        a.WriteU32((uint)(c.SP + 24), (uint)c.S0); 
        a.WriteU32((uint)(c.SP + 52), (uint)c.RA); 
        a.WriteU32((uint)(c.SP + 48), (uint)c.S6); 
        a.WriteU32((uint)(c.SP + 44), (uint)c.S5); 
        a.WriteU32((uint)(c.SP + 40), (uint)c.S4); 
        a.WriteU32((uint)(c.SP + 36), (uint)c.S3); 
        a.WriteU32((uint)(c.SP + 28), (uint)c.S1); 
        c.V0 = a.ReadU16((uint)(c.S2 + 6)); 
        c.S3 = c.A1; 
        // S6 is the child y: the parent's +6 halfword plus the stack argument from caller SP+16.
        c.S6 = c.V0 + c.V1; 
        c.V0 = a.ReadU16((uint)(c.S2 + 2)); 
        c.V1 = a.ReadU32((uint)(c.SP + 80)); 
        // The first child's x is the parent's +2 halfword plus A3; S3 keeps the count.
        c.A0 = c.V0 + c.A3; 
        c.V0 = c.S3 & 0xFF; 
        // A zero count byte skips the loop entirely.
        if ((uint)c.V0 <= 0) {
            c.S0 = 0; 
        } else {
            c.S0 = 0; 
            c.S4 = 0x80080000;c.S4 -= 0x56A8;
            c.V0 = c.V1 << 16; 
            // S5 is the sign-extended low halfword of the caller's SP+24 argument, added to x
            // after each pass.
            c.S5 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0; 
        //loop_3:
while (true) { Interrupts.Poll(c,m);
        c.A0 = c.S4; 
        c.A1 = c.S4 + 0x1780; 
        c.RA = 0x801A9ACC;AllocEntity_rtop(c,m);
        c.V1 = c.V0; 
        // A failed allocation writes nothing but still advances the index and x.
        if (c.V1 == 0) {
            c.V0 = 0x15; 
        } else {
            c.V0 = 0x15; 
            a.WriteU16((uint)(c.V1 + 38), (ushort)c.V0); 
            c.V0 = 0x801B0000;c.V0 -= 0x63CC;
            a.WriteU32((uint)(c.V1 + 40), (uint)c.V0); 
            a.WriteU16((uint)(c.V1 + 2), (ushort)c.S1); 
            a.WriteU16((uint)(c.V1 + 6), (ushort)c.S6); 
            // +48 gets the loop index itself, so children are numbered 0, 1, 2 and the update can
            // pick per-child table rows.
            a.WriteU16((uint)(c.V1 + 48), (ushort)c.S0); 
            // Each child gets the parent's +36 halfword plus one.
            c.V0 = a.ReadU16((uint)(c.S2 + 36)); 
            c.V0 = c.V0 + 1; 
            a.WriteU16((uint)(c.V1 + 36), (ushort)c.V0); 
        }
        //loop_continue_4:
        c.S0 = c.S0 + 1; 
        c.V0 = c.S3 & 0xFF; 
        c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0); 
        if (c.V0==0) break;
        c.S1 = c.S1 + c.S5; 
}
        //loop_continue_4_end:
        c.S1 = c.S1 + c.S5; 
        }
        //block_8:
        c.RA = a.ReadU32((uint)(c.SP + 52)); 
        c.S6 = a.ReadU32((uint)(c.SP + 48)); 
        c.S5 = a.ReadU32((uint)(c.SP + 44)); 
        c.S4 = a.ReadU32((uint)(c.SP + 40)); 
        c.S3 = a.ReadU32((uint)(c.SP + 36)); 
        c.S2 = a.ReadU32((uint)(c.SP + 32)); 
        c.S1 = a.ReadU32((uint)(c.SP + 28)); 
        c.S0 = a.ReadU32((uint)(c.SP + 24)); 
//return:
        c.SP += 0x38;
return;}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityExplosionVariants_rtop(CpuContext c, IMemory m) { PSMemory a=(PSMemory)m;
c.SP -= 0x18u;
        c.A2 = c.A0; 
        a.WriteU32((uint)(c.SP + 16), (uint)c.RA); 
        // A zero step at +44 means first call: do setup and return without moving.
        c.V0 = a.ReadU16((uint)(c.A2 + 44)); 
        if (c.V0 != 0) {
            c.A0 = 0xC00;
            c.A0 = (uint)(c.A0 << 16);
        } else {
            c.A0 = 0xC00;
            c.A0 = (uint)(c.A0 << 16);
            // The flags word at +52 becomes 0x0C002000 during setup.
            c.A0 = c.A0 | 0x2000; 
            c.V0 = a.ReadU8((uint)(c.A2 + 148)); 
            c.V1 = a.ReadU16((uint)(c.A2 + 44)); 
            // The +148 variant byte times four selects a word in the table at 0x801812C0 that
            // becomes the per-frame delta at +12.
            c.V0 = (uint)(c.V0 << 2); 
            c.At = 0x80180000; 
            c.At += (uint)c.V0;
            c.A1 = a.ReadU32((uint)(c.At + 0x12C0)); 
            c.V1 = c.V1 + 1; 
            a.WriteU32((uint)(c.A2 + 52), (uint)c.A0); 
            // +48 indexes the byte table at 0x801812D8 one byte per entry; that byte seeds +86.
            c.A0 = a.ReadU16((uint)(c.A2 + 48)); 
            c.V0 = 0x8195; 
            a.WriteU16((uint)(c.A2 + 22), (ushort)c.V0); 
            c.V0 = 2; 
            a.WriteU16((uint)(c.A2 + 84), (ushort)c.V0); 
            a.WriteU32((uint)(c.A2 + 12), (uint)c.A1); 
            c.At = 0x80180000; 
            c.At += (uint)c.A0;
            c.A0 = a.ReadU8((uint)(c.At + 0x12D8)); 
            c.V0 = 0x10; 
            a.WriteU8((uint)(c.A2 + 24), (byte)c.V0); 
            // Raising the step from zero makes setup run only once.
            a.WriteU16((uint)(c.A2 + 44), (ushort)c.V1); 
            a.WriteU16((uint)(c.A2 + 86), (ushort)c.A0); 
            goto L0;
        }
        //loop_0:
        c.V0 = a.ReadU16((uint)(c.A2 + 82)); 
        c.A0 = a.ReadU32((uint)(c.A2 + 12)); 
        c.V0 = c.V0 + 1; 
        a.WriteU16((uint)(c.A2 + 82), (ushort)c.V0); 
        c.V0 = a.ReadU32((uint)(c.A2 + 4)); 
        c.V1 = a.ReadU16((uint)(c.A2 + 82)); 
        // The word at +4 is reduced by the +12 delta every frame.
        c.V0 = c.V0 - c.A0; 
        // On odd counter values +86 stays put; on even ones it advances, so 2, 4, 6 each add one.
        c.V1 = c.V1 & 1; 
        if (c.V1 != 0) {
            a.WriteU32((uint)(c.A2 + 4), (uint)c.V0); 
            goto L1;
        }
        a.WriteU32((uint)(c.A2 + 4), (uint)c.V0); 
        c.V0 = a.ReadU16((uint)(c.A2 + 86)); 
        c.V0 = c.V0 + 1; 
        a.WriteU16((uint)(c.A2 + 86), (ushort)c.V0); 
        //ifelse_1:
L1:
        c.V0 = a.ReadU16((uint)(c.A2 + 48)); 
        // The counter is read sign-extended while the limit is an unsigned halfword.
        c.V1 = (uint)(int)(short)a.ReadU16((uint)(c.A2 + 82)); 
        c.V0 = (uint)(c.V0 << 1); 
        c.At = 0x80180000; 
        c.At += (uint)c.V0;
        // The limit comes from the halfword table at 0x801812DC indexed by +48 times two.
        c.V0 = a.ReadU16((uint)(c.At + 0x12DC)); 
        // Destruction needs the counter to exceed the limit: with limit 20 the entity goes on the
        // call where the counter reaches 21.
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0); 
        if (c.V0!=0) {
            c.A0 = c.A2; 
            c.RA = 0x801A9C24;DestroyEntity_rtop(c,m);
        }
        //ifelse_end_2:
L0:
        c.RA = a.ReadU32((uint)(c.SP + 16)); 
        c.SP += 0x18;
//return:
        return;}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityGreyPuff_rtop(CpuContext c, IMemory m) { PSMemory a=(PSMemory)m;
c.SP -= 0x18u;
        c.A1 = c.A0; 
        a.WriteU32((uint)(c.SP + 16), (uint)c.RA); 
        // Same two-phase pattern as EntityExplosionVariants_rtop: setup while +44 is zero, then
        // per-frame motion.
        c.V0 = a.ReadU16((uint)(c.A1 + 44)); 
        if (c.V0 != 0) {
            c.V0 = 0xC00;
            c.V0 = (uint)(c.V0 << 16);
        } else {
            c.V0 = 0xC00;
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = c.V0 | 0x2000; 
            a.WriteU32((uint)(c.A1 + 52), (uint)c.V0); 
            c.V0 = 0x8195; 
            a.WriteU16((uint)(c.A1 + 22), (ushort)c.V0); 
            // Setup fixes +84 at 5, +86 at 1, +24 at 0x10 and +25 at 3 instead of using tables for
            // them.
            c.V0 = 5; 
            a.WriteU16((uint)(c.A1 + 84), (ushort)c.V0); 
            c.V0 = 1; 
            a.WriteU16((uint)(c.A1 + 86), (ushort)c.V0); 
            c.V0 = 0x10; 
            a.WriteU8((uint)(c.A1 + 24), (byte)c.V0); 
            c.V0 = a.ReadU16((uint)(c.A1 + 48)); 
            c.V1 = 3; 
            a.WriteU8((uint)(c.A1 + 25), (byte)c.V1); 
            c.V1 = a.ReadU16((uint)(c.A1 + 48)); 
            c.V0 = (uint)(c.V0 << 1); 
            c.At = 0x80180000; 
            c.At += (uint)c.V0;
            // +48 times two picks a halfword in the table at 0x80181298, copied to +26 and +28.
            c.V0 = a.ReadU16((uint)(c.At + 0x1298)); 
            c.V1 = (uint)(c.V1 << 2); 
            a.WriteU16((uint)(c.A1 + 26), (ushort)c.V0); 
            a.WriteU16((uint)(c.A1 + 28), (ushort)c.V0); 
            c.V0 = a.ReadU16((uint)(c.A1 + 44)); 
            c.At = 0x80180000; 
            c.At += (uint)c.V1;
            // +48 times four picks the delta word in the table at 0x801812A8, stored at +12.
            c.V1 = a.ReadU32((uint)(c.At + 0x12A8)); 
            c.V0 = c.V0 + 1; 
            // Incrementing the step ends setup so it never repeats.
            a.WriteU16((uint)(c.A1 + 44), (ushort)c.V0); 
            a.WriteU32((uint)(c.A1 + 12), (uint)c.V1); 
            goto L0;
        }
        //loop_0:
        c.V0 = a.ReadU16((uint)(c.A1 + 82)); 
        c.A0 = a.ReadU32((uint)(c.A1 + 12)); 
        c.V0 = c.V0 + 1; 
        a.WriteU16((uint)(c.A1 + 82), (ushort)c.V0); 
        c.V0 = a.ReadU32((uint)(c.A1 + 4)); 
        c.V1 = a.ReadU16((uint)(c.A1 + 82)); 
        // Each frame +4 drops by +12 and +86 rises on even counter values, reaching 19 by counter
        // 36.
        c.V0 = c.V0 - c.A0; 
        c.V1 = c.V1 & 1; 
        if (c.V1 != 0) {
            a.WriteU32((uint)(c.A1 + 4), (uint)c.V0); 
            goto L1;
        }
        a.WriteU32((uint)(c.A1 + 4), (uint)c.V0); 
        c.V0 = a.ReadU16((uint)(c.A1 + 86)); 
        c.V0 = c.V0 + 1; 
        a.WriteU16((uint)(c.A1 + 86), (ushort)c.V0); 
        //ifelse_1:
L1:
        c.V0 = (uint)(int)(short)a.ReadU16((uint)(c.A1 + 82)); 
        // The limit is fixed: the entity is destroyed on the call where the counter at +82 reaches
        // 0x25, that is 37.
        c.V0 = (uint)((int)c.V0 < 0x25 ? 1 : 0); 
        if (c.V0 == 0) {
            c.A0 = c.A1; 
            c.RA = 0x801A9D18;DestroyEntity_rtop(c,m);
        }
        //ifelse_end_2:
L0:
        c.RA = a.ReadU32((uint)(c.SP + 16)); 
        c.SP += 0x18;
//return:
        return;}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityOlroxDrool_rtop(CpuContext c, IMemory m) { PSMemory a=(PSMemory)m;
c.SP -= 0x38u;
        a.WriteU32((uint)(c.SP + 44), (uint)c.S1); 
        c.S1 = c.A0; 
        a.WriteU32((uint)(c.SP + 48), (uint)c.RA); 
        a.WriteU32((uint)(c.SP + 40), (uint)c.S0); 
        // The step at +44 selects setup (0) or update (1); any other value returns at once.
        c.V1 = a.ReadU16((uint)(c.S1 + 44)); 
        if (c.V1 == 0) {
            c.V0 = 1; 
        } else {
            c.V0 = 1; 
            if (c.V1 != c.V0) {
                goto L1;
            }
            goto L6;
        }
        c.A0 = 0x80180000;c.A0 += 0x560;
        c.RA = 0x801A9D6C;InitializeEntity_rtop(c,m);
        c.A0 = 2; 
        // The routine whose pointer is read from a fixed address is called with A0=2, A1=1; its
        // result is treated as a signed 16-bit index.
        c.V0 = 0x80040000;c.V0 = a.ReadU32((uint)(c.V0 - 14408));
        c.A1 = 1; 
        c.RA = 0x801A9D84;
        Dispatcher.Call(c,m,(uint)c.V0);
        c.V0 = c.V0 << 16; 
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu; 
        // A result of -1 ends setup early, leaving +100, +124 and the +52 flag untouched.
        if (c.A0 == c.V0) {
            c.V0 = (uint)(c.A0 << 1);
            goto L1;
        }
        // The index is scaled by 52 through shifts and adds (2i, 3i, 12i, 13i, 52i); index 2 gives
        // base 0x80086FEC plus 104.
        c.V0 = (uint)(c.A0 << 1);
        c.V0 = c.V0 + c.A0; 
        c.V0 = (uint)(c.V0 << 2);
        c.V0 = c.V0 + c.A0; 
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = 0x80080000;c.V1 += 0x6FEC;
        c.S0 = c.V0 + c.V1; 
        c.V0 = a.ReadU32((uint)(c.S1 + 52)); 
        c.V1 = 0x800000;
        // +100 keeps the index for the release call at the end of the update, and +124 the first
        // record.
        a.WriteU32((uint)(c.S1 + 100), (uint)c.A0); 
        a.WriteU16((uint)(c.S1 + 60), (ushort)0); 
        a.WriteU32((uint)(c.S1 + 124), (uint)c.S0); 
        // Bit 0x800000 is set in the +52 flags before the record chain is touched.
        c.V0 = c.V0 | c.V1; 
        if (c.S0 == 0) {
           a.WriteU32((uint)(c.S1 + 52), (uint)c.V0);
           goto L1;
        }
        a.WriteU32((uint)(c.S1 + 52), (uint)c.V0); 
        c.A0 = (uint)((byte)(int)(0x40)); 
        c.A2 = (uint)((byte)(int)(0xFF)); 
        c.A1 = (uint)((byte)(int)(0x10)); 
        //do_53:
        do {
        Interrupts.Poll(c,m);
        // Each record gets the entity x at +8 and +20 and the entity y at +10 and +22, so both
        // ends start at one point.
        c.V0 = a.ReadU16((uint)(c.S1 + 2)); 
        a.WriteU16((uint)(c.S0 + 20), (ushort)c.V0); 
        a.WriteU16((uint)(c.S0 + 8), (ushort)c.V0); 
        c.V0 = a.ReadU16((uint)(c.S1 + 6)); 
        a.WriteU8((uint)(c.S0 + 4), (byte)c.A0); 
        a.WriteU8((uint)(c.S0 + 16), (byte)0); 
        a.WriteU8((uint)(c.S0 + 5), (byte)c.A0); 
        a.WriteU8((uint)(c.S0 + 17), (byte)0); 
        a.WriteU8((uint)(c.S0 + 6), (byte)c.A2); 
        a.WriteU8((uint)(c.S0 + 18), (byte)c.A1); 
        a.WriteU16((uint)(c.S0 + 22), (ushort)c.V0); 
        a.WriteU16((uint)(c.S0 + 10), (ushort)c.V0); 
        c.V0 = a.ReadU16((uint)(c.S0 + 50)); 
        c.V1 = a.ReadU16((uint)(c.S1 + 36)); 
        // Bits 0x37 are set in the record's +50 halfword, and +38 gets the entity's +36 plus one.
        c.V0 = c.V0 | 0x37; 
        c.V1 = c.V1 + 1; 
        a.WriteU16((uint)(c.S0 + 50), (ushort)c.V0); 
        a.WriteU16((uint)(c.S0 + 38), (ushort)c.V1); 
        // The word at offset 0 of each record links to the next; the walk stops at a zero link.
        c.S0 = a.ReadU32((uint)(c.S0)); 
        } while (c.S0!=0);
        goto L1;
        //block_6:
L6:
        c.S0 = a.ReadU32((uint)(c.S1 + 124)); 
        c.A0 = 0x80180000;c.A0 += 0x12E4;
        c.A1 = 0; 
        // CheckColliderOffsets_rtop is called with the data at 0x801812E4 and A1=0; its result is
        // tested by low byte.
        c.RA = 0x801A9E58;CheckColliderOffsets_rtop(c,m);
        c.V0 = c.V0 & 0xFF; 
        if (c.V0 != 0) {
            // On a hit, the record's +22 y moves 2 down each frame, away from the entity.
            c.V0 = a.ReadU16((uint)(c.S0 + 22)); 
            c.V0 = c.V0 + 2; 
            a.WriteU16((uint)(c.S0 + 22), (ushort)c.V0); 
            c.V0 = a.ReadU16((uint)(c.S1 + 46)); 
            // The +46 halfword makes the explosion fire once: it is set to 1 right after the first
            // spawn.
            if (c.V0 != 0) {
                c.A0 = c.S1; 
            } else {
                c.A0 = c.S1; 
                c.A1 = 1; 
                c.V0 = 3; 
                c.A2 = 2; 
                c.A3 = 0; 
                // Stack arguments for the spawner: zero y offset, base variant 3 and zero step;
                // registers give count 1, +48 value 2 and no x offset.
                a.WriteU32((uint)(c.SP + 16), (uint)0); 
                a.WriteU32((uint)(c.SP + 20), (uint)c.V0); 
                a.WriteU32((uint)(c.SP + 24), (uint)0); 
                c.RA = 0x801A9EA4;EntityExplosionVariantsSpawner_rtop(c,m);
                c.V0 = 1; 
                a.WriteU16((uint)(c.S1 + 46), (ushort)c.V0); 
            }
            goto L8;
        }
        //ifelse_7:
        c.V0 = a.ReadU32((uint)(c.S1 + 12)); 
        c.V1 = a.ReadU32((uint)(c.S1 + 4)); 
        c.V0 = c.V0 + 0x400; 
        c.V1 = c.V1 + c.V0; 
        a.WriteU32((uint)(c.S1 + 12), (uint)c.V0); 
        a.WriteU32((uint)(c.S1 + 4), (uint)c.V1); 
        c.V0 = (uint)(int)(short)a.ReadU16((uint)(c.S0 + 10)); 
        c.V1 = (uint)(int)(short)a.ReadU16((uint)(c.S0 + 22)); 
        c.A0 = c.V0; 
        c.V0 = c.V0 - c.V1; 
        // +22 is kept within 8 of +10: with +10 at 100 and +22 at 90 the gap is 10, so +22 becomes
        // 92.
        c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0); 
        if (c.V0 != 0) {
            c.V0 = c.A0 - 8; 
        } else {
            c.V0 = c.A0 - 8; 
            a.WriteU16((uint)(c.S0 + 22), (ushort)c.V0); 
        }
        //ifelse_end_8:
L8:
        c.V0 = a.ReadU16((uint)(c.S1 + 2)); 
        c.V1 = (uint)(int)(short)a.ReadU16((uint)(c.S0 + 22)); 
        a.WriteU16((uint)(c.S0 + 8), (ushort)c.V0); 
        c.V0 = a.ReadU16((uint)(c.S1 + 2)); 
        a.WriteU16((uint)(c.S0 + 20), (ushort)c.V0); 
        c.V0 = a.ReadU16((uint)(c.S1 + 6)); 
        a.WriteU16((uint)(c.S0 + 10), (ushort)c.V0); 
        c.V0 = c.V0 << 16; 
        c.V0 = (uint)((int)c.V0 >> 16);
        // The comparison uses +22 as read before +10 is rewritten.
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0); 
        if (c.V0 != 0) {
            // When the entity's y is above +22, the stored index is handed to a second routine
            // reached through a fixed address, then the entity is destroyed.
            c.A0 = a.ReadU32((uint)(c.S1 + 100)); 
            c.V0 = 0x80040000;c.V0 = a.ReadU32((uint)(c.V0 - 14412));
            c.RA = 0x801A9F38;
            Dispatcher.Call(c,m,(uint)c.V0);
            c.A0 = c.S1; 
            c.RA = 0x801A9F40;DestroyEntity_rtop(c,m);
        }
        //ifelse_end_9:
L1:
        c.RA = a.ReadU32((uint)(c.SP + 48)); 
        c.S1 = a.ReadU32((uint)(c.SP + 44)); 
        c.S0 = a.ReadU32((uint)(c.SP + 40)); 
        c.SP += 0x38;
//return:
        return;}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void UnkCollisionFunc5_rtop(CpuContext c, IMemory m) { PSMemory a=(PSMemory)m;
c.SP -= 0x40u;
        a.WriteU32((uint)(c.SP + 56), (uint)c.S0); 
        a.WriteU32((uint)(c.SP + 60), (uint)c.RA); 
        // S0 points to a pair of signed halfword offsets added to the probe point.
        c.S0 = c.A0; 
        // FallEntity_rtop runs first, before this routine's own position update.
        c.RA = 0x801A9F6C;FallEntity_rtop(c,m);
        // The entity to move is read from a pointer held at a fixed address, not taken from A0.
        c.A1 = 0x80070000;c.A1 = a.ReadU32((uint)(c.A1 - 15432));
        c.V0 = a.ReadU32((uint)(c.A1 + 0)); 
        c.V1 = a.ReadU32((uint)(c.A1 + 8)); 
        // Velocity words +8 and +12 are added to position words +0 and +4.
        c.V0 = c.V0 + c.V1; 
        a.WriteU32((uint)(c.A1 + 0), (uint)c.V0); 
        c.V0 = a.ReadU32((uint)(c.A1 + 4)); 
        c.V1 = a.ReadU32((uint)(c.A1 + 12)); 
        c.A0 = a.ReadU32((uint)(c.A1 + 12)); 
        c.V0 = c.V0 + c.V1; 
        // While +12 is negative the entity is rising, so no probe is made and 0 is returned.
        if ((int)c.A0 < 0) {
           a.WriteU32((uint)(c.A1 + 4), (uint)c.V0);
           goto L12;
        }
        a.WriteU32((uint)(c.A1 + 4), (uint)c.V0); 
        c.A2 = c.SP + 16; 
        c.A3 = 0; 
        // The probe point is the entity's +2 and +6 halfwords plus the two offsets, each cut to a
        // signed 16-bit value.
        c.A0 = a.ReadU16((uint)(c.A1 + 2)); 
        c.A1 = a.ReadU16((uint)(c.A1 + 6)); 
        c.V0 = a.ReadU16((uint)(c.S0 + 0)); 
        c.V1 = a.ReadU16((uint)(c.S0 + 2)); 
        c.A0 = c.A0 + c.V0; 
        c.A1 = c.A1 + c.V1; 
        c.A0 = c.A0 << 16; 
        c.A1 = c.A1 << 16; 
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 0x80040000;c.V0 = a.ReadU32((uint)(c.V0 - 14404));
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801A9FE4;
        // The probe routine fills a result buffer at SP+16 in this frame.
        Dispatcher.Call(c,m,(uint)c.V0);
        c.V0 = a.ReadU32((uint)(c.SP + 16)); 
        // Bit 0 of the first result word marks a hit; without it 0 is returned.
        c.V0 = c.V0 & 1; 
        if (c.V0 != 0) {
            c.V0 = 0; 
        } else {
            c.V0 = 0; 
            goto L0;
        }
        c.V0 = 0; 
        c.A0 = 0x80070000;c.A0 = a.ReadU32((uint)(c.A0 - 15432));
        // On a hit, the halfword at buffer offset 24 is added to the +6 halfword as a correction.
        c.A1 = a.ReadU16((uint)(c.SP + 40)); 
        c.V0 = a.ReadU16((uint)(c.A0 + 6)); 
        c.V1 = a.ReadU32((uint)(c.A0 + 12)); 
        c.V0 = c.V0 + c.A1; 
        // The velocity is negated and halved toward zero by adding the sign bit before the
        // arithmetic shift: -3 becomes -1.
        c.V1 = (uint)(0 - c.V1);
        a.WriteU16((uint)(c.A0 + 6), (ushort)c.V0); 
        c.V0 = c.V1 >> 31;
        c.V1 = c.V1 + c.V0; 
        c.V1 = (uint)((int)c.V1 >> 1);
        c.V0 = 0xFFFF0000;
        // Returns 1 when the new upward speed is weaker than -0x10000: +12 of 0x18000 gives
        // -0xC000 and returns 1, while 0x30000 gives -0x18000 and returns 0.
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0); 
        if (c.V0 == 0) {
            a.WriteU32((uint)(c.A0 + 12), (uint)c.V1);
        } else {
            a.WriteU32((uint)(c.A0 + 12), (uint)c.V1); 
            c.V0 = 1; 
            goto L0;
        }
        //ifelse_end_10:
        //ifelse_end_12:
L12:
        c.V0 = 0; 
L0:
        c.RA = a.ReadU32((uint)(c.SP + 60)); 
        c.S0 = a.ReadU32((uint)(c.SP + 56)); 
        c.SP += 0x40;
//return:
        return;}
//None_End
}

}
