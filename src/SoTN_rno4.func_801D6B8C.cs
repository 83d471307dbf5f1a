/*
 * Runs one frame of behaviour for an entity whose pointer comes in A0 and is kept in S1. A 16-bit
 * step at +44 selects a handler through an address table, and the handlers animate the entity,
 * count down timers, move it towards a target and advance the step. Every path in that half ends
 * at a common tail that sets +22 from a global word and destroys the entity unless its linked
 * entity's +38 equals 64. A second group of handlers works on the entity in S2 and on a chain of
 * linked records reached from +124 and +128, with a sub-step at +46, growing size fields, spawned
 * child entities and an orbit driven by rcos and rsin. Entity fields and CpuContext registers are
 * the only state shared across the code, and the registers saved on entry are reloaded before a
 * normal return.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno4 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D6B8C(CpuContext c, IMemory m) {
        // The generic memory interface is cast to PSMemory so the typed 8-, 16- and 32-bit reads
        // and writes below can be used.
        PSMemory a = (PSMemory)m;
        // Reserves a 40-byte stack frame and saves S0–S3 and RA in it, because those registers are
        // overwritten below and are reloaded at L_801D6DE8.
        c.SP = c.SP - 40u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 32u, c.RA);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 16u, c.S0);
        // The step at +44 is read as an unsigned 16-bit value. Any value of 5 or more, including
        // what a negative short would become, skips every handler and goes straight to the common
        // tail.
        c.V1 = a.ReadU16(c.S1 + 44u);
        c.V0 = c.V1 < 5u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto L_801D6DB0;
        }
        c.V0 = c.V1 << 2;
        // Builds the table slot address: the base plus 18132 plus step*4. For example, step 3
        // reads the word 12 bytes past the first entry.
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At + 18132u);
        // The word read from the table is an address, and it is matched against the handler labels
        // in this method. A word that matches none of them is passed to Dispatcher.Call, and the
        // method returns at once without going through its own register restore.
        switch (c.V0) {
            case 2149411796u: goto L_801D6BD4;
            case 2149411820u: goto L_801D6BEC;
            case 2149411864u: goto L_801D6C18;
            case 2149411960u: goto L_801D6C78;
            case 2149412056u: goto L_801D6CD8;
            case 2149413124u: goto L_801D7104;
            case 2149413456u: goto L_801D7250;
            case 2149413500u: goto L_801D727C;
            case 2149413640u: goto L_801D7308;
            case 2149414224u: goto L_801D7550;
            case 2149414248u: goto L_801D7568;
            case 2149414324u: goto L_801D75B4;
            case 2149414916u: goto L_801D7804;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    // Step 0: initialises the entity from the data block passed in A0, then clears +86.
    L_801D6BD4:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2936u;
        c.RA = 2149411812u;
        RNO4_InitializeEntity(c, m);
        a.WriteU16(c.S1 + 86u, (ushort)0);
        goto L_801D6DB0;
    // Step 1: waits until the entity linked at +156 has its +80 equal to 4, then moves on to step
    // 2 by incrementing +44 in place.
    L_801D6BEC:
        c.V1 = a.ReadU32(c.S1 + 156u);
        c.V1 = a.ReadU16(c.V1 + 80u);
        c.V0 = 4u;
        if (c.V1 != c.V0) {
            goto L_801D6DB0;
        }
        c.V0 = a.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L_801D6DB0;
    // Step 2: animates with the table at +9116. It then waits for the byte at +144 of the linked
    // entity to become non-zero before setting up the next phase.
    L_801D6C18:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9116u;
        c.A1 = c.S1;
        c.RA = 2149411880u;
        RNO4_AnimateEntity(c, m);
        c.V1 = a.ReadU32(c.S1 + 156u);
        c.V0 = a.ReadU8(c.V1 + 144u);
        if (c.V0 == 0u) {
            c.V0 = 3u;
            goto L_801D6DB0;
        }
        c.V0 = 3u;
        // Writes the byte 3 to +25, 384 to both +26 and +28, clears +20 and starts a 96-frame
        // counter at +128.
        a.WriteU8(c.S1 + 25u, (byte)c.V0);
        c.V0 = 384u;
        a.WriteU16(c.S1 + 28u, (ushort)c.V0);
        a.WriteU16(c.S1 + 26u, (ushort)c.V0);
        c.V0 = 96u;
        a.WriteU16(c.S1 + 20u, (ushort)0);
        a.WriteU16(c.S1 + 128u, (ushort)c.V0);
        // The entity's +36 becomes the linked entity's +36 minus 1, and func_801CE23C is then
        // called with 3.
        c.V0 = a.ReadU16(c.V1 + 36u);
        c.A0 = 3u;
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S1 + 36u, (ushort)c.V0);
        c.RA = 2149411952u;
        func_801CE23C(c, m);
        goto L_801D6DB0;
    // Step 3: while the signed value at +26 is below 512, +28 grows by 32 each frame and is copied
    // to +26. For example, it goes 384, 416, ... 512, and 512 stops the growth.
    L_801D6C78:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9136u;
        c.A1 = c.S1;
        c.RA = 2149411976u;
        RNO4_AnimateEntity(c, m);
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 26u);
        c.V0 = (uint)((int)c.V0 < 512 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S1 + 28u);
            c.V0 = c.V0 + 32u;
            a.WriteU16(c.S1 + 28u, (ushort)c.V0);
            a.WriteU16(c.S1 + 26u, (ushort)c.V0);
        } else {
            // Once +26 reaches 512, the counter at +128 is decremented. Only the low 16 bits are
            // tested, so func_801CE23C(4) is called exactly when the counter passes from 1 to 0.
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u) {
                c.A0 = 4u;
                c.RA = 2149412056u;
                func_801CE23C(c, m);
            }
        }
    // Step 4. Step 3 also falls through to here with no jump, so during step 3 the entity is
    // animated twice in the same frame.
    L_801D6CD8:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9136u;
        c.A1 = c.S1;
        c.RA = 2149412072u;
        RNO4_AnimateEntity(c, m);
        // A signed +26 of zero ends the phase: the linked entity's byte +144 is cleared and the
        // entity is destroyed at L_801D6DE0, which skips the +22 update.
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 26u);
        if (c.V0 != 0u) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            c.V1 = a.ReadU32(c.S1 + 156u);
            a.WriteU8(c.V1 + 144u, (byte)0);
            goto L_801D6DE0;
        }
        // Otherwise +28 shrinks by 4 and is mirrored into +26. For example, 512 drops to 508.
        c.V0 = a.ReadU16(c.S1 + 28u);
        c.A1 = 2147942400u;
        c.A1 = c.A1 + 13272u;
        c.V0 = c.V0 - 4u;
        a.WriteU16(c.S1 + 28u, (ushort)c.V0);
        a.WriteU16(c.S1 + 26u, (ushort)c.V0);
        c.RA = 2149412128u;
        // The angle comes back in V0 and is kept in S3 for the rcos and rsin calls below.
        RNO4_GetAngleBetweenEntities(c, m);
        c.A0 = (uint)(short)a.ReadU16(c.S1 + 26u);
        c.S3 = c.V0;
        // Speed S2 = (+26 * 15) >> 7, with an arithmetic shift. For example, 508*15 = 7620, and
        // 7620 >> 7 gives 59.
        c.V1 = c.A0 << 4;
        c.V1 = c.V1 - c.A0;
        c.S2 = (uint)((int)c.V1 >> 7);
        c.RA = 2149412152u;
        // The two GetDistanceToPlayerX results are squared with 64-bit products, summed, and the
        // low 32 bits are passed to SquareRoot0.
        RNO4_GetDistanceToPlayerX(c, m);
        c.S0 = c.V0;
        c.RA = 2149412160u;
        RNO4_GetDistanceToPlayerX(c, m);
        long longStruct0 = (long)(int)c.S0 * (long)(int)c.S0;
        c.LO = (uint)longStruct0;
        c.HI = (uint)(longStruct0 >> 32);
        c.V1 = c.LO;
        long longStruct1 = (long)(int)c.V0 * (long)(int)c.V0;
        c.LO = (uint)longStruct1;
        c.HI = (uint)(longStruct1 >> 32);
        c.A0 = c.LO;
        c.A0 = c.V1 + c.A0;
        c.RA = 2149412192u;
        SoTN_main.SquareRoot0(c, m);
        // The square root minus 4 replaces the speed when it is smaller in a signed comparison, so
        // the step never exceeds the remaining distance less 4. For example, a root of 40 limits a
        // speed of 59 to 36.
        c.V1 = c.V0 - 4u;
        c.V0 = (int)c.V1 < (int)c.S2 ? 1u : 0u;
        if (c.V0 == 0u) {
            c.S0 = c.S3 << 16;
            goto L_801D7204;
        }
        c.S0 = c.S3 << 16;
        c.S2 = c.V1;
    // The angle is sign-extended from 16 bits before it reaches rcos and rsin.
    L_801D7204:
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149412224u;
        SoTN_main.rcos(c, m);
        // Velocity +16 = (speed * rcos) >> 12, which drops the 12-bit fraction of the cosine. The
        // same is done with rsin for +18 below.
        long longStruct2 = (long)(int)c.S2 * (long)(int)c.V0;
        c.LO = (uint)longStruct2;
        c.HI = (uint)(longStruct2 >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        a.WriteU16(c.S1 + 16u, (ushort)c.V0);
        c.RA = 2149412248u;
        SoTN_main.rsin(c, m);
        long longStruct3 = (long)(int)c.S2 * (long)(int)c.V0;
        c.LO = (uint)longStruct3;
        c.HI = (uint)(longStruct3 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        a.WriteU16(c.S1 + 18u, (ushort)c.V0);
    // Common tail for steps 0–4. Bit 0 of the global word selects the +22 value: 33123 when the
    // bit is set, 33180 when it is clear.
    L_801D6DB0:
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) {
            c.V0 = 33123u;
            goto L_801D7244;
        }
        c.V0 = 33123u;
        c.V0 = 33180u;
    L_801D7244:
        a.WriteU16(c.S1 + 22u, (ushort)c.V0);
        // The entity survives the frame only while the entity linked at +156 has +38 equal to 64.
        // Any other value sends it through DestroyEntity_rno4.
        c.V1 = a.ReadU32(c.S1 + 156u);
        c.V1 = a.ReadU16(c.V1 + 38u);
        c.V0 = 64u;
        if (c.V1 == c.V0) {
            c.A0 = c.S1;
            goto L_801D6DE8;
        }
        c.A0 = c.S1;
    L_801D6DE0:
        c.RA = 2149412328u;
        DestroyEntity_rno4(c, m);
    // Reloads RA and S0–S3 from the 40-byte frame and releases it.
    L_801D6DE8:
        c.RA = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
        return;
    // Initialises the entity held in S2 with the block at +2948, then sets +16 to 1, +18 to -7 as
    // a 16-bit value, and lowers +36 by 8.
    L_801D7104:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2948u;
        c.RA = 2149413140u;
        RNO4_InitializeEntity(c, m);
        c.A0 = 4u;
        c.V0 = 1u;
        a.WriteU16(c.S2 + 16u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 36u);
        c.V1 = 4294967289u;
        a.WriteU16(c.S2 + 18u, (ushort)c.V1);
        c.V0 = c.V0 - 8u;
        a.WriteU16(c.S2 + 36u, (ushort)c.V0);
        // Calls through a function pointer read from a global word, with A0 = 4 and A1 = 3. A
        // 16-bit result of -1 destroys the entity at L_801D77F4.
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = 3u;
        c.RA = 2149413192u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L_801D77F4;
        }
        // Multiplies the index by 52 using shifts and adds, ((i*2+i)*4+i)*4. For example, index 2
        // gives a record 104 bytes past the table base.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.S3 = 0u;
        c.T4 = 20u;
        c.T3 = 580u;
        c.T0 = 72u;
        c.A3 = 128u;
        c.A2 = 34u;
        c.T2 = 65535u;
        c.T1 = 8u;
        // The index is stored at +100 and the record address at +124, and flag bit 0x800000 is set
        // in the word at +52.
        c.V0 = a.ReadU32(c.S2 + 52u);
        c.V1 = 8388608u;
        a.WriteU32(c.S2 + 100u, c.A0);
        a.WriteU32(c.S2 + 124u, c.A1);
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S2 + 52u, c.V0);
        // The loop fills the first two records of the chain, following the link word at offset 0
        // of each record. S3 counts 1 and then 2, so there are exactly two passes, and each
        // record's +38 becomes the entity's +36 minus 1 in 16 bits.
        while (true) {
            Interrupts.Poll(c, m);
            a.WriteU16(c.A1 + 26u, (ushort)c.T4);
            a.WriteU16(c.A1 + 14u, (ushort)c.T3);
            a.WriteU8(c.A1 + 36u, (byte)c.T0);
            a.WriteU8(c.A1 + 12u, (byte)c.T0);
            a.WriteU8(c.A1 + 48u, (byte)c.A3);
            a.WriteU8(c.A1 + 24u, (byte)c.A3);
            a.WriteU8(c.A1 + 25u, (byte)0);
            a.WriteU8(c.A1 + 13u, (byte)0);
            a.WriteU8(c.A1 + 49u, (byte)c.A2);
            a.WriteU8(c.A1 + 37u, (byte)c.A2);
            c.V0 = a.ReadU16(c.S2 + 36u);
            c.S3 = c.S3 + 1u;
            a.WriteU16(c.A1 + 50u, (ushort)c.T1);
            c.V0 = c.V0 + c.T2;
            a.WriteU16(c.A1 + 38u, (ushort)c.V0);
            c.V0 = (int)c.S3 < 2 ? 1u : 0u;
            c.A1 = a.ReadU32(c.A1);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = 20u;
        }
        // A1 now holds the third record. It is saved at +128 and filled with its own values, and
        // its +38 is the entity's +36 minus 2.
        c.V0 = 20u;
        a.WriteU32(c.S2 + 128u, c.A1);
        a.WriteU16(c.A1 + 26u, (ushort)c.V0);
        c.V0 = 580u;
        a.WriteU16(c.A1 + 14u, (ushort)c.V0);
        c.V0 = 24u;
        a.WriteU8(c.A1 + 48u, (byte)c.V0);
        a.WriteU8(c.A1 + 24u, (byte)c.V0);
        c.V0 = 48u;
        a.WriteU8(c.A1 + 25u, (byte)c.V0);
        a.WriteU8(c.A1 + 13u, (byte)c.V0);
        c.V0 = 82u;
        a.WriteU8(c.A1 + 36u, (byte)0);
        a.WriteU8(c.A1 + 12u, (byte)0);
        a.WriteU8(c.A1 + 49u, (byte)c.V0);
        a.WriteU8(c.A1 + 37u, (byte)c.V0);
        c.V0 = a.ReadU16(c.S2 + 36u);
        c.V1 = 8u;
        a.WriteU16(c.A1 + 50u, (ushort)c.V1);
        c.V0 = c.V0 - 2u;
        a.WriteU16(c.A1 + 38u, (ushort)c.V0);
        goto L_801D7804;
    // Calls func_801CE23C(2) only when bit 0 of the RNO4_UnkCollisionFunc3 result is set.
    L_801D7250:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9196u;
        c.RA = 2149413472u;
        RNO4_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            goto L_801D7804;
        }
        c.A0 = 2u;
        c.RA = 2149413492u;
        func_801CE23C(c, m);
        goto L_801D7804;
    // Animates the entity, and when the signed distance from GetDistanceToPlayerX is below 160,
    // clears +60 and calls func_801CE23C(3).
    L_801D727C:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9484u;
        c.A1 = c.S2;
        c.RA = 2149413516u;
        RNO4_AnimateEntity(c, m);
        c.RA = 2149413524u;
        RNO4_GetDistanceToPlayerX(c, m);
        c.V0 = (uint)((int)c.V0 < 160 ? 1 : 0);
        if (c.V0 != 0u) {
            a.WriteU16(c.S2 + 60u, (ushort)0);
            c.A0 = 3u;
            c.RA = 2149413548u;
            func_801CE23C(c, m);
        }
        // Flag bit 0x100 at +52 triggers the finish: a child is allocated in the range given by A0
        // and A0+6016, a sound is played and the entity is destroyed.
        c.V0 = a.ReadU32(c.S2 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            goto L_801D7804;
        }
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149413584u;
        RNO4_AllocEntity(c, m);
        c.S0 = c.V0;
        // When allocation returns 0, the child setup is skipped, but the sound and the destroy
        // still happen.
        if (c.S0 == 0u) {
            c.A0 = 2u;
            goto L_801D72F8;
        }
        c.A0 = 2u;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 2149413608u;
        // Copies the entity into the new slot with mode 2, then clears the child's +48 and raises
        // it by lowering its +6 by 4.
        RNO4_CreateEntityFromEntity(c, m);
        c.V0 = a.ReadU16(c.S0 + 6u);
        a.WriteU16(c.S0 + 48u, (ushort)0);
        c.V0 = c.V0 - 4u;
        a.WriteU16(c.S0 + 6u, (ushort)c.V0);
    L_801D72F8:
        c.A0 = 1683u;
        c.RA = 2149413632u;
        RNO4_PlaySfxPositional(c, m);
        goto L_801D77F4;
    // Animates the entity and runs the sub-step at +46 through a second five-entry table at
    // +18192. A sub-step of 5 or more skips to the orbit update.
    L_801D7308:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9496u;
        c.A1 = c.S2;
        c.RA = 2149413656u;
        RNO4_AnimateEntity(c, m);
        c.V1 = a.ReadU16(c.S2 + 46u);
        c.V0 = c.V1 < 5u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.A3 = 0u;
            goto L_801D7804;
        }
        // A3 counts how many size limits were reached this frame. L_801D7790 compares it with the
        // number needed to advance the sub-step.
        c.A3 = 0u;
        c.V0 = c.V1 << 2;
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At + 18192u);
        switch (c.V0) {
            case 2149413704u: goto L_801D7348;
            case 2149413912u: goto L_801D7418;
            case 2149414088u: goto L_801D74C8;
            case 2149414156u: goto L_801D750C;
            case 2149414916u: goto L_801D7804;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    // Sub-step 0: +132 and +134 each grow by 2 and are clamped at 56 and 34. A3 is incremented
    // only on frames when a clamp is applied, so 54 becomes 56 without counting and the next frame
    // counts.
    L_801D7348:
        c.V0 = a.ReadU16(c.S2 + 132u);
        c.V0 = c.V0 + 2u;
        a.WriteU16(c.S2 + 132u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 57 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 56u;
        } else {
            c.V0 = 56u;
            a.WriteU16(c.S2 + 132u, (ushort)c.V0);
            c.A3 = c.A3 + 1u;
        }
        c.V0 = a.ReadU16(c.S2 + 134u);
        c.V0 = c.V0 + 2u;
        a.WriteU16(c.S2 + 134u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 35 ? 1 : 0);
        if (c.V0 != 0u) {
            c.S3 = 4294967295u;
        } else {
            c.S3 = 4294967295u;
            c.V0 = 34u;
            a.WriteU16(c.S2 + 134u, (ushort)c.V0);
            c.A3 = c.A3 + 1u;
        }
        // Both records at +124 are placed around the entity's +2 value with S3 = -1 and then +1,
        // so they get left and right offsets of the +132 width. Their top is +6 minus +134.
        c.T0 = 2u;
        c.A1 = a.ReadU32(c.S2 + 124u);
        c.S1 = (uint)(short)a.ReadU16(c.S2 + 2u);
        c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
        c.V0 = (uint)(short)a.ReadU16(c.S2 + 134u);
        c.A2 = c.S1;
        c.V1 = c.A0 - c.V0;
        while (true) {
            Interrupts.Poll(c, m);
            a.WriteU16(c.A1 + 32u, (ushort)c.A2);
            a.WriteU16(c.A1 + 8u, (ushort)c.A2);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
            long longStruct4 = (long)(int)c.V0 * (long)(int)c.S3;
            c.LO = (uint)longStruct4;
            c.HI = (uint)(longStruct4 >> 32);
            a.WriteU16(c.A1 + 22u, (ushort)c.V1);
            a.WriteU16(c.A1 + 10u, (ushort)c.V1);
            c.V0 = c.LO;
            c.V0 = c.S1 + c.V0;
            a.WriteU16(c.A1 + 44u, (ushort)c.V0);
            a.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 6u);
            c.S3 = c.S3 + 2u;
            a.WriteU16(c.A1 + 50u, (ushort)c.T0);
            a.WriteU16(c.A1 + 46u, (ushort)c.V0);
            a.WriteU16(c.A1 + 34u, (ushort)c.V0);
            // S3 runs -1 and then 1, and 3 ends the loop, which gives exactly two records.
            c.V0 = (int)c.S3 < 2 ? 1u : 0u;
            c.A1 = a.ReadU32(c.A1);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = 2u;
        }
        // Two reached limits in the same frame advance the sub-step.
        c.V0 = 2u;
        goto L_801D7790;
    // Sub-step 1: grows +136 up to 12 and +138 up to 34 in the same way, and sizes the third
    // record, at +128, symmetrically around the +2 value.
    L_801D7418:
        c.V0 = a.ReadU16(c.S2 + 136u);
        c.V0 = c.V0 + 2u;
        a.WriteU16(c.S2 + 136u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 12u;
        } else {
            c.V0 = 12u;
            a.WriteU16(c.S2 + 136u, (ushort)c.V0);
            c.A3 = c.A3 + 1u;
        }
        c.V0 = a.ReadU16(c.S2 + 138u);
        c.V0 = c.V0 + 2u;
        a.WriteU16(c.S2 + 138u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 35 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 34u;
        } else {
            c.V0 = 34u;
            a.WriteU16(c.S2 + 138u, (ushort)c.V0);
            c.A3 = c.A3 + 1u;
        }
        c.A1 = a.ReadU32(c.S2 + 128u);
        c.S1 = (uint)(short)a.ReadU16(c.S2 + 2u);
        c.V1 = (uint)(short)a.ReadU16(c.S2 + 6u);
        c.V0 = a.ReadU16(c.S2 + 136u);
        c.A0 = (uint)(short)a.ReadU16(c.S2 + 138u);
        c.V0 = c.S1 - c.V0;
        a.WriteU16(c.A1 + 32u, (ushort)c.V0);
        a.WriteU16(c.A1 + 8u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 136u);
        c.V1 = c.V1 - c.A0;
        a.WriteU16(c.A1 + 22u, (ushort)c.V1);
        a.WriteU16(c.A1 + 10u, (ushort)c.V1);
        c.V0 = c.V0 + c.S1;
        a.WriteU16(c.A1 + 44u, (ushort)c.V0);
        a.WriteU16(c.A1 + 20u, (ushort)c.V0);
        c.V1 = a.ReadU16(c.S2 + 6u);
        c.V0 = 2u;
        a.WriteU16(c.A1 + 50u, (ushort)c.V0);
        c.V0 = 2u;
        a.WriteU16(c.A1 + 46u, (ushort)c.V1);
        a.WriteU16(c.A1 + 34u, (ushort)c.V1);
        goto L_801D7790;
    // Sub-step 2: spawns type 68 into the 188-byte block at S2+188, places it at the entity's +2,
    // with +6 lowered by 27, and stores the side-to-player bit and +36 in that block.
    L_801D74C8:
        c.A0 = 68u;
        c.A1 = c.S2 + 188u;
        c.RA = 2149414100u;
        RNO4_CreateEntityFromCurrentEntity(c, m);
        c.V0 = a.ReadU16(c.S2 + 6u);
        c.V1 = a.ReadU16(c.S2 + 2u);
        c.V0 = c.V0 - 27u;
        a.WriteU16(c.S2 + 190u, (ushort)c.V1);
        a.WriteU16(c.S2 + 194u, (ushort)c.V0);
        c.RA = 2149414124u;
        RNO4_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1u;
        a.WriteU16(c.S2 + 208u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 46u);
        c.V1 = a.ReadU16(c.S2 + 36u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S2 + 224u, (ushort)c.V1);
        a.WriteU16(c.S2 + 46u, (ushort)c.V0);
        goto L_801D7804;
    // Sub-step 3: spawns eight type-69 entities into consecutive 188-byte blocks starting at
    // S2+376. Each one gets its index 0–7 at block+48 and the entity's +36 plus 1 at block+36.
    L_801D750C:
        c.S0 = c.S2 + 376u;
        c.S3 = 0u;
        c.S1 = c.S2 + 412u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = 69u;
            c.A1 = c.S0;
            c.RA = 2149414180u;
            RNO4_CreateEntityFromCurrentEntity(c, m);
            a.WriteU16(c.S1 + 12u, (ushort)c.S3);
            c.S3 = c.S3 + 1u;
            c.V0 = a.ReadU16(c.S2 + 36u);
            c.S0 = c.S0 + 188u;
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1, (ushort)c.V0);
            c.V0 = (int)c.S3 < 8 ? 1u : 0u;
            if (c.V0 == 0u) {
                break;
            }
            c.S1 = c.S1 + 188u;
        }
        c.S1 = c.S1 + 188u;
        goto L_801D7798;
    // Animates only, with no state change.
    L_801D7550:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9484u;
        c.A1 = c.S2;
        c.RA = 2149414240u;
        RNO4_AnimateEntity(c, m);
        goto L_801D7804;
    // A non-zero byte at +145 is consumed: it is cleared and a 48-frame timer is started at +140.
    // While the timer is non-zero, the entity animates and counts it down.
    L_801D7568:
        c.V0 = a.ReadU8(c.S2 + 145u);
        if (c.V0 == 0u) {
            c.V0 = 48u;
            goto L_801D758C;
        }
        c.V0 = 48u;
        a.WriteU8(c.S2 + 145u, (byte)0);
        a.WriteU16(c.S2 + 140u, (ushort)c.V0);
    L_801D758C:
        c.V0 = (uint)(short)a.ReadU16(c.S2 + 140u);
        if (c.V0 == 0u) {
            goto L_801D7804;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9496u;
        c.A1 = c.S2;
        c.RA = 2149414304u;
        RNO4_AnimateEntity(c, m);
        c.V0 = a.ReadU16(c.S2 + 140u);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S2 + 140u, (ushort)c.V0);
        goto L_801D7804;
    // Dispatches on +46 again. Sub-step 0 clears +142 and advances, and then both 0 and 1 run the
    // rising code below. Sub-step 2 goes to L_801D7688 and 3 to L_801D77A8, and other values do
    // nothing here.
    L_801D75B4:
        c.V1 = a.ReadU16(c.S2 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L_801D7804;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L_801D7688;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    goto L_801D7804;
                }
                goto L_801D77A8;
            }
            c.V0 = a.ReadU16(c.S2 + 46u);
            a.WriteU16(c.S2 + 142u, (ushort)0);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }
        // Runs only when the low three bits of the global word are zero, which is one in every
        // eight of its values. It then raises +22 and the +14 of every record in the chain by 1,
        // stopping at a zero link.
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 7u;
        if (c.V0 != 0u) {
            goto L_801D7804;
        }
        c.V0 = a.ReadU16(c.S2 + 22u);
        c.A1 = a.ReadU32(c.S2 + 124u);
        c.V0 = c.V0 + 1u;
        if (c.A1 == 0u) {
            a.WriteU16(c.S2 + 22u, (ushort)c.V0);
        } else {
            a.WriteU16(c.S2 + 22u, (ushort)c.V0);
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.A1 + 14u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 14u, (ushort)c.V0);
                c.A1 = a.ReadU32(c.A1);
            } while (c.A1 != 0u);
        }
        // The sub-step advances when +22 reaches exactly 570 after this update.
        c.V1 = a.ReadU16(c.S2 + 22u);
        c.V0 = 570u;
        if (c.V1 != c.V0) {
            goto L_801D7804;
        }
        goto L_801D7798;
    // Sub-step 2: +140 counts frames, and on odd counts +132 shrinks by 1, with a negative result
    // stored as 0.
    L_801D7688:
        c.V0 = a.ReadU16(c.S2 + 140u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S2 + 140u, (ushort)c.V0);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            c.A3 = 0u;
        } else {
            c.A3 = 0u;
            c.A1 = a.ReadU32(c.S2 + 124u);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
            c.S1 = (uint)(short)a.ReadU16(c.S2 + 2u);
            if (c.V0 == 0u) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                a.WriteU16(c.S2 + 132u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0) {
                    c.S3 = 4294967295u;
                    goto L_801D76D0;
                }
                c.S3 = 4294967295u;
                a.WriteU16(c.S2 + 132u, (ushort)0);
            }
            c.S3 = 4294967295u;
        L_801D76D0:
            c.A0 = 8u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 + 56u;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                long longStruct5 = (long)(int)c.V0 * (long)(int)c.S3;
                c.LO = (uint)longStruct5;
                c.HI = (uint)(longStruct5 >> 32);
                c.V0 = c.LO;
                c.V0 = c.S1 + c.V0;
                a.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
                long longStruct6 = (long)(int)c.V0 * (long)(int)c.S3;
                c.LO = (uint)longStruct6;
                c.HI = (uint)(longStruct6 >> 32);
                c.V1 = a.ReadU16(c.A1 + 22u);
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.A1 + 22u, (ushort)c.V1);
                c.V0 = a.ReadU16(c.A1 + 10u);
                c.V1 = c.V1 << 16;
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = c.LO;
                c.V0 = c.S1 + c.V0;
                a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.A1 + 34u);
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.S3 = c.S3 + 2u;
                } else {
                    c.S3 = c.S3 + 2u;
                    a.WriteU16(c.A1 + 50u, (ushort)c.A0);
                    c.A3 = c.A3 + 1u;
                }
                c.A1 = a.ReadU32(c.A1);
                c.V0 = (int)c.S3 < 2 ? 1u : 0u;
            } while (c.V0 != 0u);
        }
        // The third record moves down by 1 on every frame, odd or even. Once its +22 exceeds its
        // +34, it also sets +50 and counts.
        c.A1 = a.ReadU32(c.S2 + 128u);
        c.V0 = a.ReadU16(c.A1 + 22u);
        c.V0 = c.V0 + 1u;
        c.V1 = c.V0;
        c.V0 = c.V0 << 16;
        a.WriteU16(c.A1 + 22u, (ushort)c.V1);
        a.WriteU16(c.A1 + 10u, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.A1 + 34u);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
        if (c.V1 == 0u) {
            c.V0 = 8u;
        } else {
            c.V0 = 8u;
            a.WriteU16(c.A1 + 50u, (ushort)c.V0);
            c.A3 = c.A3 + 1u;
        }
        // All three records past their +34 on the same frame advance the sub-step.
        c.V0 = 3u;
    L_801D7790:
        if (c.A3 != c.V0) {
            goto L_801D7804;
        }
    L_801D7798:
        c.V0 = a.ReadU16(c.S2 + 46u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S2 + 46u, (ushort)c.V0);
        goto L_801D7804;
    // Sub-step 3: spawns a mode-2 copy with +48 = 2, set 12 higher, then plays a sound and marks
    // the entity so it does not respawn before destroying it.
    L_801D77A8:
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149414840u;
        RNO4_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.A0 = 2u;
        } else {
            c.A0 = 2u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149414864u;
            RNO4_CreateEntityFromEntity(c, m);
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.V1 = 2u;
            a.WriteU16(c.S0 + 48u, (ushort)c.V1);
            c.V0 = c.V0 - 12u;
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
        }
        c.A0 = 1621u;
        c.RA = 2149414892u;
        RNO4_PlaySfxPositional(c, m);
        c.A0 = c.S2;
        c.RA = 2149414900u;
        RNO4_PreventEntityFromRespawning(c, m);
    L_801D77F4:
        c.A0 = c.S2;
        c.RA = 2149414908u;
        DestroyEntity_rno4(c, m);
        goto L_801D7914;
    // Orbit update, done only while the signed counter at +142 is non-zero. It uses the old angle
    // at +30 and then advances that angle by 384.
    L_801D7804:
        c.V0 = (uint)(short)a.ReadU16(c.S2 + 142u);
        if (c.V0 == 0u) {
            c.S3 = 4294967295u;
            goto L_801D7914;
        }
        c.S3 = 4294967295u;
        c.V0 = a.ReadU16(c.S2 + 30u);
        c.S0 = c.V0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.V0 = c.V0 + 384u;
        a.WriteU16(c.S2 + 30u, (ushort)c.V0);
        c.RA = 2149414964u;
        SoTN_main.rcos(c, m);
        // Radius terms are 3 * cos >> 12 and 3 * sin >> 12. For example, a cosine of 4096 gives 3.
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.S1 = (uint)((int)c.V1 >> 12);
        c.A0 = c.S0;
        c.RA = 2149414984u;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.A0 = (uint)((int)c.V1 >> 12);
        // The two records at +124 are set at the +2 value minus, and then plus, (cos term + 56),
        // with their +22 at the +6 value plus the negated and then the positive sine term, minus
        // 34.
        c.V0 = (uint)(0 - (int)c.A0);
        c.A3 = c.V0 - 34u;
        c.T0 = c.S1 + 56u;
        c.A2 = 0u - c.T0;
        c.A1 = a.ReadU32(c.S2 + 124u);
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S2 + 2u);
            c.S3 = c.S3 + 2u;
            c.V0 = c.V0 + c.A2;
            a.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = c.T0 << 1;
            c.A2 = c.A2 + c.V0;
            c.V1 = a.ReadU16(c.S2 + 6u);
            c.V0 = c.A0 << 1;
            c.V1 = c.V1 + c.A3;
            c.A3 = c.A3 + c.V0;
            c.V0 = (int)c.S3 < 2 ? 1u : 0u;
            a.WriteU16(c.A1 + 22u, (ushort)c.V1);
            c.A1 = a.ReadU32(c.A1);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = c.S1 >> 31;
        }
        // The cosine term is halved with rounding toward zero and used to shift the third record
        // and the spawned child at S2+188 sideways.
        c.V0 = c.S1 >> 31;
        c.V0 = c.S1 + c.V0;
        c.S1 = (uint)((int)c.V0 >> 1);
        c.V0 = a.ReadU16(c.S2 + 142u);
        c.A1 = a.ReadU32(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S2 + 142u, (ushort)c.V0);
        // When the counter reaches 0, the offset is dropped: the child is at the +2 value and the
        // third record spans ±12 around it.
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            c.V1 = c.S1 - 12u;
            goto L_801D78EC;
        }
        c.V1 = c.S1 - 12u;
        c.V0 = a.ReadU16(c.S2 + 2u);
        c.V1 = a.ReadU16(c.S2 + 2u);
        c.V0 = c.V0 - 12u;
        a.WriteU16(c.S2 + 190u, (ushort)c.V1);
        a.WriteU16(c.A1 + 8u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 2u);
        c.V0 = c.V0 + 12u;
        a.WriteU16(c.A1 + 20u, (ushort)c.V0);
        goto L_801D7914;
    L_801D78EC:
        c.V0 = a.ReadU16(c.S2 + 2u);
        c.V0 = c.V0 + c.V1;
        a.WriteU16(c.A1 + 8u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 2u);
        c.V1 = c.S1 + 12u;
        c.V0 = c.V0 + c.V1;
        a.WriteU16(c.A1 + 20u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 2u);
        c.V0 = c.V0 + c.S1;
        a.WriteU16(c.S2 + 190u, (ushort)c.V0);
    L_801D7914:
        c.RA = a.ReadU32(c.SP + 40u);
        c.S3 = a.ReadU32(c.SP + 36u);
        c.S2 = a.ReadU32(c.SP + 32u);
        c.S1 = a.ReadU32(c.SP + 28u);
        c.S0 = a.ReadU32(c.SP + 24u);
        c.SP = c.SP + 48u;
        return;
    }
}
