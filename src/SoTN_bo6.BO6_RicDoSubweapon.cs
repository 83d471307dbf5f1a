/*
 * Runs the subweapon and attack entry routines over emulated CPU registers and memory, with
 * results returned in c.V0. BO6_RicDoAttack draws a value 0..5 from rand and tries
 * BO6_RicDoSubweapon first. Only when that call does not return 0 does it clear a block of
 * entities and choose an attack handler. Both routines read the halfword at 2147942400+25348,
 * subtract 1 and, when the result is below 26, use it to index a table of 32-bit handler
 * addresses. The entry is matched in a switch or in RunAttackCase, with Dispatcher.Call as the
 * fallback. Each routine pushes a frame on c.SP that the restore or finish helpers pop again.
 */
namespace Recompiled { using System.Runtime.CompilerServices; using CpuContext = ZalriVel.Runtime.Context.CpuContext; using IMemory = ZalriVel.Runtime.Memory.IMemory; using PSMemory = ZalriVel.Runtime.Memory.PSMemory; using Dispatcher = ZalriVel.Runtime.Dispatch.Dispatcher; using Interrupts = ZalriVel.Runtime.Interrupts;

public static partial class SoTN_bo6 {
/// <summary>
/// Returns 1 when bit 4096 of the word at 2149384192+5600 is clear, 2 when
/// BO6_RicCheckSubwpnChainLimit reports a negative result, and 0 after the shared tail. A table
/// handler that is not one of the switch's cases ends the call early instead.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void BO6_RicDoSubweapon(CpuContext c, IMemory m) { var a = (PSMemory)m;
    c.V0 = 2149384192u;
    c.V0 = a.ReadU32(c.V0 + 5600u);
    // The 48-byte frame keeps RA at SP+40. It also serves as the 16-byte-offset buffer that
    // BO6_RicCheckSubweapon fills, which is why bytes at SP+22 and SP+27 are read after that call.
    c.SP = c.SP - 48u;
    c.V0 = c.V0 & 4096u;
    a.WriteU32(c.SP + 40u, c.RA);
    if (c.V0 == 0u) {
        c.V0 = 1u;
        RestoreSubweaponFrame(c, a);
        return;
    }
    c.A0 = c.SP + 16u;
    c.A1 = 0u;
    c.A2 = 0u;
    // RA is set before each call to the return address the callee would see. Handlers that rejoin
    // the shared tail all use 2149294696.
    c.RA = 2149294488u;
    BO6_RicCheckSubweapon(c, m);
    c.A1 = a.ReadU8(c.SP + 22u);
    // The shift left then arithmetic shift right sign-extends the low 16 bits, so 0xFFFF becomes
    // -1 in A0.
    c.V0 = c.V0 << 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    c.RA = 2149294504u;
    BO6_RicCheckSubwpnChainLimit(c, m);
    if ((int)c.V0 < 0) {
        c.V0 = 2u;
        RestoreSubweaponFrame(c, a);
        return;
    }
    c.V0 = 2u;
    c.A0 = 2147942400u;
    c.A0 = a.ReadU32(c.A0 - 15432u);
    c.A1 = a.ReadU8(c.SP + 27u);
    c.A2 = 0u;
    c.RA = 2149294532u;
    Dispatcher.Call(c, m, 2149301696u);
    c.V0 = 2147942400u;
    c.V0 = a.ReadU16(c.V0 + 25348u);
    c.V1 = 4u;
    c.At = 2149384192u;
    a.WriteU16(c.At + 5644u, (ushort)c.V1);
    // The unsigned compare accepts stored values 1..26 only. A stored 0 becomes 0xFFFFFFFF after
    // subtracting 1 and fails the test, and so does any value above 26.
    c.V1 = c.V0 - 1u;
    c.V0 = (uint)(c.V1 < 26u ? 1 : 0);
    bool inTable = c.V0 != 0u;
    // Each table entry is 4 bytes, so a stored value of 3 gives index 2 and byte offset 8 into the
    // table at 2149187584+27672.
    c.V0 = c.V1 << 2;
    if (inTable) {
        c.At = 2149187584u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At + 27672u);
        switch (c.V0) {
            case 2149294592u:
                c.A1 = 0u;
                c.A0 = 2147942400u;
                c.A0 = a.ReadU32(c.A0 - 15432u);
                c.V0 = 1u;
                c.At = 2147942400u;
                a.WriteU16(c.At + 25348u, (ushort)c.V0);
                c.A2 = 0u;
                c.RA = 2149294624u;
                Dispatcher.Call(c, m, 2149301696u);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8560u;
                c.RA = 2149294696u;
                BO6_RicSetAnimation(c, m);
                break;
            case 2149294640u:
                c.V0 = 1u;
                c.At = 2147942400u;
                a.WriteU16(c.At + 25348u, (ushort)c.V0);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8560u;
                c.RA = 2149294696u;
                BO6_RicSetAnimation(c, m);
                break;
            case 2149294668u:
                c.V0 = 5u;
                c.At = 2147942400u;
                a.WriteU16(c.At + 25348u, (ushort)c.V0);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8640u;
                c.RA = 2149294696u;
                BO6_RicSetAnimation(c, m);
                break;
            // This entry is the shared tail's own address, so it skips the handler work and goes
            // straight to the writes below.
            case 2149294696u:
                break;
            default:
                // Entries not handled here are tried against RunAttackCase's handlers, and
                // otherwise run by Dispatcher. Either way the tail below is skipped.
                if (!RunAttackCase(c, m, a, c.V0)) {
                    Dispatcher.Call(c, m, c.V0);
                }
                return;
        }
    }
    // Shared tail: stores 3, 66 and 4 into three halfwords, then returns 0, which BO6_RicDoAttack
    // takes as the subweapon having been used.
    c.V0 = 0u;
    c.V1 = 3u;
    c.At = 2149384192u;
    a.WriteU16(c.At + 5726u, (ushort)c.V1);
    c.V1 = 66u;
    c.At = 2147942400u;
    a.WriteU16(c.At + 25350u, (ushort)c.V1);
    c.V1 = 4u;
    c.At = 2149384192u;
    a.WriteU16(c.At + 5644u, (ushort)c.V1);
    RestoreSubweaponFrame(c, a);
}

/// <summary>
/// Returns 1 after a subweapon is used, 0 when the spawn call returns 0 or the halfword at
/// 2147942400+25348 is outside 1..26, or otherwise the value set by the chosen table handler.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void BO6_RicDoAttack(CpuContext c, IMemory m) { var a = (PSMemory)m;
    c.SP = c.SP - 40u;
    a.WriteU32(c.SP + 32u, c.RA);
    a.WriteU32(c.SP + 28u, c.S3);
    a.WriteU32(c.SP + 24u, c.S2);
    a.WriteU32(c.SP + 20u, c.S1);
    a.WriteU32(c.SP + 16u, c.S0);
    c.RA = 2149294780u;
    SoTN_main.rand(c, m);
    // 715784192|43691 is 0x2AAAAAAB, so the high product word approximates V0/6. Subtracting the
    // sign bit corrects it for negatives, and V0 - 6*q leaves the remainder. Example: rand returns
    // 17, the high word is 2, 6*2 = 12, and S0 = 5.
    c.V1 = 715784192u;
    c.V1 = c.V1 | 43691u;
    long product = (long)(int)c.V0 * (long)(int)c.V1;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.V1 = (uint)((int)c.V0 >> 31);
    c.A0 = c.HI;
    c.A0 = c.A0 - c.V1;
    c.V1 = c.A0 << 1;
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 << 1;
    c.S0 = c.V0 - c.V1;
    // S3 keeps the remainder, because S0 is reused as an entity pointer in the loop below.
    c.S3 = c.S0;
    c.RA = 2149294828u;
    BO6_RicDoSubweapon(c, m);
    c.S1 = 80u;
    if (c.V0 == 0u) {
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        PlayAttackVoice(c, m, a, 2149294872u);
        c.V0 = 1u;
        RestoreAttackFrame(c, a);
        return;
    }
    c.V0 = 2149384192u;
    // The halfword is sign-extended but then compared unsigned, so S2 is 1 for any nonzero value,
    // including negative ones.
    c.V0 = (uint)(short)a.ReadU16(c.V0 + 5624u);
    c.S0 = 2147942400u;
    c.S0 = c.S0 + 28312u;
    c.V0 = (uint)(0u < c.V0 ? 1 : 0);
    c.S2 = c.V0;
    // S1 runs from 80 to 94, so DestroyEntity_bo6 is called 15 times on entries 188 bytes apart,
    // starting at 2147942400+28312.
    while (true) {
        Interrupts.Poll(c, m);
        c.A0 = c.S0;
        c.RA = 2149295008u;
        DestroyEntity_bo6(c, m);
        c.S1 = c.S1 + 1u;
        c.V0 = (uint)((int)c.S1 < 95 ? 1 : 0);
        if (c.V0 == 0u) {
            break;
        }
        c.S0 = c.S0 + 188u;
    }
    c.S0 = c.S0 + 188u;
    c.A0 = 2147942400u;
    c.A0 = a.ReadU32(c.A0 - 15432u);
    // The pointer advance just above is overwritten here. S0 now carries the flag, and A1 packs it
    // into the high halfword with 10 in the low.
    c.S0 = c.S2;
    c.A1 = c.S0 << 16;
    c.A1 = c.A1 | 10u;
    c.A2 = 0u;
    c.RA = 2149295052u;
    Dispatcher.Call(c, m, 2149301696u);
    if (c.V0 != 0u) {
        // With the flag clear, the argument passed to CallApi is 2085. With the flag set, it is
        // 1717.
        CallApi(c, m, a, c.S0 == 0u ? 2085u : 1717u, 2149295104u);
        c.V0 = c.S3 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        PlayAttackVoice(c, m, a, 2149295140u);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 25348u);
        c.V1 = c.V0 - 1u;
        c.V0 = (uint)(c.V1 < 26u ? 1 : 0);
        bool inTable = c.V0 != 0u;
        c.V0 = c.V1 << 2;
        if (inTable) {
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            // Uses the same 1..26 index rule as BO6_RicDoSubweapon, but with the table at offset
            // 27776.
            c.V0 = a.ReadU32(c.At + 27776u);
            if (!RunAttackCase(c, m, a, c.V0)) {
                Dispatcher.Call(c, m, c.V0);
            }
            return;
        }
    }
    c.V0 = 0u;
    RestoreAttackFrame(c, a);
}

/// <summary>
/// Returns true when the address matches one of the handlers inlined here. Every matching handler
/// sets V0, restores a frame and finishes the caller's work, so the caller returns at once.
/// </summary>
private static bool RunAttackCase(CpuContext c, IMemory m, PSMemory a, uint target) {
    switch (target) {
        case 2149295288u:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8464u;
            c.V0 = 1u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 25348u, (ushort)c.V0);
            SetAnimationAndClearTarget(c, m, a);
            c.V1 = 1u;
            FinishAttackState(c, a);
            return true;
        case 2149295316u:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8464u;
            c.V0 = 1u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 25348u, (ushort)c.V0);
            c.RA = 2149295344u;
            BO6_RicSetAnimation(c, m);
            c.A1 = 0u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.A2 = 0u;
            c.RA = 2149295364u;
            Dispatcher.Call(c, m, 2149301696u);
            c.V1 = 1u;
            FinishAttackState(c, a);
            return true;
        case 2149295372u:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8496u;
            SetAnimationAndClearTarget(c, m, a);
            c.V1 = 1u;
            FinishAttackState(c, a);
            return true;
        case 2149295404u:
            c.V0 = 5u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 25348u, (ushort)c.V0);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8528u;
            c.RA = 2149295432u;
            BO6_RicSetAnimation(c, m);
            c.V1 = 1u;
            FinishAttackState(c, a);
            return true;
        case 2149295476u:
            c.V0 = 0u;
            RestoreAttackFrame(c, a);
            return true;
        case 2149295752u:
            c.A0 = 20u;
            c.RA = 2149295760u;
            BO6_RicSetStep(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9160u;
            c.RA = 2149295776u;
            BO6_RicSetAnimation(c, m);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            // A1 packs 1 in the high halfword and 36 in the low one.
            c.A1 = 65536u;
            c.A1 = c.A1 | 36u;
            SpawnAndFinishStep(c, m, a);
            return true;
        case 2149295796u:
            c.A0 = 22u;
            c.RA = 2149295804u;
            BO6_RicSetStep(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8592u;
            c.RA = 2149295820u;
            BO6_RicSetAnimation(c, m);
            CallApiAndSpawn(c, m, a, 2087u);
            return true;
        case 2149295836u:
            EnterStep19(c, m, a, 2149295844u);
            CallApiAndSpawn(c, m, a, 2087u);
            return true;
        case 2149295900u:
            c.A0 = 21u;
            c.RA = 2149295908u;
            BO6_RicSetStep(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9012u;
            AnimateAndSpawnPair(c, m, a, 2149295924u, 2088u);
            return true;
        case 2149296000u:
            c.A0 = 28u;
            c.RA = 2149296008u;
            BO6_RicSetStep(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9012u;
            AnimateAndSpawnPair(c, m, a, 2149296048u, 2087u);
            return true;
        case 2149296024u:
            c.A0 = 28u;
            c.RA = 2149296032u;
            BO6_RicSetStep(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9324u;
            AnimateAndSpawnPair(c, m, a, 2149296048u, 2087u);
            return true;
        case 2149296124u:
            EnterStep19(c, m, a, 2149296132u);
            CallApiAndSpawn(c, m, a, 2089u);
            return true;
    }
    return false;
}

/// <summary>
/// Loads a function pointer from the word at 2147745792-14372 and runs it through Dispatcher with
/// the argument in A0.
/// </summary>
private static void CallApi(CpuContext c, IMemory m, PSMemory a, uint argument, uint returnAddress) {
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14372u);
    c.A0 = argument;
    c.RA = returnAddress;
    Dispatcher.Call(c, m, c.V0);
}

/// <summary>
/// Only S0 values 0..3 call CallApi, with arguments 2092..2095. Values 4 and 5 from the modulo-6
/// draw make no call. Each case's return address is 32 bytes past the previous one.
/// </summary>
private static void PlayAttackVoice(CpuContext c, IMemory m, PSMemory a, uint returnAddress) {
    if (c.S0 == 0u) {
        CallApi(c, m, a, 2092u, returnAddress);
    }
    c.V0 = 1u;
    if (c.S0 == c.V0) {
        CallApi(c, m, a, 2093u, returnAddress + 32u);
    }
    c.V0 = 2u;
    if (c.S0 == c.V0) {
        CallApi(c, m, a, 2094u, returnAddress + 64u);
    }
    c.V0 = 3u;
    if (c.S0 == c.V0) {
        CallApi(c, m, a, 2095u, returnAddress + 96u);
    }
}

private static void SetAnimationAndClearTarget(CpuContext c, IMemory m, PSMemory a) {
    c.RA = 2149295388u;
    BO6_RicSetAnimation(c, m);
    c.V0 = 2147942400u;
    c.V0 = a.ReadU32(c.V0 - 15432u);
    // Zeroes the word 8 bytes into the structure whose address is stored at 2147942400-15432.
    a.WriteU32(c.V0 + 8u, 0u);
}

/// <summary>
/// Expects the value for offset 5726 in V1. It stores 64 and 4 into two other halfwords, returns 1
/// and pops BO6_RicDoAttack's 40-byte frame.
/// </summary>
private static void FinishAttackState(CpuContext c, PSMemory a) {
    c.At = 2149384192u;
    a.WriteU16(c.At + 5726u, (ushort)c.V1);
    c.V1 = 64u;
    c.At = 2147942400u;
    a.WriteU16(c.At + 25350u, (ushort)c.V1);
    c.V1 = 4u;
    c.At = 2149384192u;
    a.WriteU16(c.At + 5642u, (ushort)c.V1);
    c.V0 = 1u;
    RestoreAttackFrame(c, a);
}

private static void EnterStep19(CpuContext c, IMemory m, PSMemory a, uint returnAddress) {
    c.A0 = 19u;
    c.RA = returnAddress;
    BO6_RicSetStep(c, m);
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 8672u;
    c.RA = returnAddress + 16u;
    BO6_RicSetAnimation(c, m);
    // 0xFFFB0000 | 0x5000 gives 0xFFFB5000, which is -307200 as a signed word stored at
    // 2147942400+25316.
    c.V0 = 4294639616u;
    c.V0 = c.V0 | 20480u;
    c.At = 2147942400u;
    a.WriteU32(c.At + 25316u, c.V0);
    c.RA = returnAddress + 40u;
    func_us_801B9C14(c, m);
}

/// <summary>
/// Makes two spawn calls whose A1 high halfwords are 64 and 71, each with 33 in the low halfword.
/// It then calls CallApi with the given argument and finishes with 4 for FinishStep.
/// </summary>
private static void AnimateAndSpawnPair(CpuContext c, IMemory m, PSMemory a, uint returnAddress, uint argument) {
    c.RA = returnAddress;
    BO6_RicSetAnimation(c, m);
    c.A1 = 4194304u;
    c.A1 = c.A1 | 33u;
    c.A0 = 2147942400u;
    c.A0 = a.ReadU32(c.A0 - 15432u);
    c.A2 = 0u;
    c.RA = returnAddress + 24u;
    Dispatcher.Call(c, m, 2149301696u);
    c.A1 = 4653056u;
    c.A1 = c.A1 | 33u;
    c.A0 = 2147942400u;
    c.A0 = a.ReadU32(c.A0 - 15432u);
    c.A2 = 0u;
    c.RA = returnAddress + 48u;
    Dispatcher.Call(c, m, 2149301696u);
    CallApi(c, m, a, argument, returnAddress + 68u);
    c.V0 = 4u;
    FinishStep(c, a);
}

private static void CallApiAndSpawn(CpuContext c, IMemory m, PSMemory a, uint argument) {
    CallApi(c, m, a, argument, 2149296192u);
    // A1 packs 2 in the high halfword and 33 in the low one for the spawn call in
    // SpawnAndFinishStep.
    c.A1 = 131072u;
    c.A1 = c.A1 | 33u;
    c.A0 = 2147942400u;
    c.A0 = a.ReadU32(c.A0 - 15432u);
    SpawnAndFinishStep(c, m, a);
}

private static void SpawnAndFinishStep(CpuContext c, IMemory m, PSMemory a) {
    c.A2 = 0u;
    c.RA = 2149296216u;
    Dispatcher.Call(c, m, 2149301696u);
    c.V0 = 4u;
    FinishStep(c, a);
}

/// <summary>
/// Stores V0 at 2149384192+5648 and returns 1. It reloads RA, S1 and S0 from offsets 48, 44 and 40,
/// then pops 56 bytes.
/// </summary>
private static void FinishStep(CpuContext c, PSMemory a) {
    c.At = 2149384192u;
    a.WriteU16(c.At + 5648u, (ushort)c.V0);
    c.V0 = 1u;
    c.RA = a.ReadU32(c.SP + 48u);
    c.S1 = a.ReadU32(c.SP + 44u);
    c.S0 = a.ReadU32(c.SP + 40u);
    c.SP = c.SP + 56u;
}

private static void RestoreAttackFrame(CpuContext c, PSMemory a) {
    c.RA = a.ReadU32(c.SP + 32u);
    c.S3 = a.ReadU32(c.SP + 28u);
    c.S2 = a.ReadU32(c.SP + 24u);
    c.S1 = a.ReadU32(c.SP + 20u);
    c.S0 = a.ReadU32(c.SP + 16u);
    c.SP = c.SP + 40u;
}

/// <summary>
/// Pops BO6_RicDoSubweapon's 48-byte frame and leaves V0 as the caller set it.
/// </summary>
private static void RestoreSubweaponFrame(CpuContext c, PSMemory a) {
    c.RA = a.ReadU32(c.SP + 40u);
    c.SP = c.SP + 48u;
}
}

}
