/*
 * Shows timed subtitle lines for the scene's cinematic in one UI Text field, driven by a saved
 * player preference. At start-up the component reads the saved subtitle setting and, for the value
 * that selects English, starts a coroutine whose method name equals the active scene's name. Each
 * coroutine method is a fixed script: it waits, writes one line into the shared field, waits
 * again, and finally clears the field. Several follow-up methods stop an earlier script by name
 * before playing their own lines, so they depend on that earlier script having been started
 * through the string-based call. The field is the only shared state, and each running script
 * overwrites whatever another one last wrote.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Linq;

/// <summary>
/// Every script runs as a coroutine owned by this component, and all of them write through the same
/// field. Whichever script writes last decides what is on screen, and a line stays until something
/// overwrites or clears it.
/// </summary>
public class Subtitles : MonoBehaviour
{
    /// <summary>
    /// Every subtitle line is written through this reference and nothing here assigns it, so it has
    /// to be set before any script reaches its first line. Until then, a dereference of a null
    /// field throws and that coroutine stops where it is.
    /// </summary>
    public Text SubtitlesField;

    /// <summary>
    /// Runs once when the component starts. It decides whether any script plays at all, and it is
    /// the only place in this class that starts one.
    /// </summary>
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved. With no stored setting, the
        // code goes down the same path as an explicit 0 and shows no subtitles.
        int state = PlayerPrefs.GetInt("Subtitles");
        // Only value 1 leads to a script. Values 2, 3, 4 and any other integer fall through to a
        // break, so the field keeps whatever text it had.
        switch (state)
        {
            // Returning here has the same effect as the breaks below, because nothing in Start
            // follows the switch.
            case 0: return;
            case 1: StartEnglish(); break;
            case 2: break;
            case 3: break;
            case 4: break;
            default: break;
        }
    }

    /// <summary>
    /// Maps the current scene onto a script method. A scene named Cinematic3, for example, starts
    /// the Cinematic3 method below. The match is by plain string, so renaming a scene or one of
    /// these methods breaks the link without a compile error.
    /// </summary>
    private void StartEnglish()
    {
        string sceneName = SceneManager.GetActiveScene().name;
        // Unity's string overload finds a coroutine method with that name on this component and
        // starts it. Coroutines started this way are the only kind that StopCoroutine with a
        // string can stop, which the follow-up scripts rely on. If the name matches no method, no
        // script runs.
        StartCoroutine(sceneName);
    }

    /// <summary>
    /// The longest opening script. Its waits add up to 60.1 seconds: 7 before the first line, then
    /// 23 more waits, with the last one ending in the clear. WaitForSeconds counts scaled time, so
    /// changing Time.timeScale stretches or shrinks this schedule.
    /// </summary>
    public IEnumerator Cinematic1()
    {
        // The first line appears only after this 7-second pause. Each later wait is how long the
        // line just written stays on screen. "Hummm, is someone here?" is shown for 2 seconds, for
        // example.
        yield return new WaitForSeconds(7);
        SubtitlesField.text = "Hummm, is someone here?";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = "What? What are you saying?";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = "I...I must read the manual?";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = "which manual?";
        yield return new WaitForSeconds(2.5f);
        SubtitlesField.text = "Oh...Ok.";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = "Hello You, welcome to DRIFT.";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = "The first virtual reality training program by Dr William Kwong.";
        yield return new WaitForSeconds(5);
        SubtitlesField.text = "This training program will increase all your skills to make you...";
        yield return new WaitForSeconds(4.5f);
        SubtitlesField.text = "perfect!";
        yield return new WaitForSeconds(1.5f);
        SubtitlesField.text = "It will give you the ability to survive all kinds of threats:";
        yield return new WaitForSeconds(4);
        // The four short lines from here each get about one second, so they replace each other in
        // quick succession.
        SubtitlesField.text = "terrorists,";
        yield return new WaitForSeconds(1f);
        SubtitlesField.text = "zombies,";
        yield return new WaitForSeconds(1f);
        SubtitlesField.text = "sexual offenders";
        yield return new WaitForSeconds(1f);
        SubtitlesField.text = "or hipsters.";
        yield return new WaitForSeconds(1.5f);
        SubtitlesField.text = "Are you ready to change?";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = "To be better?";
        yield return new WaitForSeconds(1.2f);
        SubtitlesField.text = "To be...perfect?";
        yield return new WaitForSeconds(2f);
        SubtitlesField.text = "So get ready for the first step of perfection:";
        yield return new WaitForSeconds(3.3f);
        SubtitlesField.text = "Moving Forward.";
        yield return new WaitForSeconds(1.7f);
        SubtitlesField.text = "Rotate your head to orient your path,";
        yield return new WaitForSeconds(2.5f);
        SubtitlesField.text = "avoid obstacles and hit the target.";
        yield return new WaitForSeconds(3.4f);
        SubtitlesField.text = "And by the way... my name Is Walter";
        yield return new WaitForSeconds(2.5f);
        SubtitlesField.text = "and I’m your artficially intelligent coach.";
        yield return new WaitForSeconds(2.5f);
        // Clearing the field at the end keeps the last line from staying on screen after the
        // script finishes.
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// Runs for 17.5 seconds of scaled time: half a second before "Good job !", then seven display
    /// waits adding to 17.0. The follow-up script can cut it short at any point.
    /// </summary>
    public IEnumerator Cinematic2()
    {
        yield return new WaitForSeconds(0.5f);
        SubtitlesField.text = "Good job !";
        yield return new WaitForSeconds(1.4f);
        SubtitlesField.text = "Well, Honestly, that part was kind of easy...";
        yield return new WaitForSeconds(2.7f);
        SubtitlesField.text = "I mean, I read here that a squirrel did it, once.";
        yield return new WaitForSeconds(2.9f);
        SubtitlesField.text = "It was a trained squirrel but, don't be too proud.";
        yield return new WaitForSeconds(2.8f);
        SubtitlesField.text = "Except if you are a squirrel.";
        yield return new WaitForSeconds(1.7f);
        SubtitlesField.text = "In this case... well done!";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = "Anyway, did you noticed this man on your right?";
        yield return new WaitForSeconds(3.5f);
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// Starts by ending Cinematic2, then writes its own single line. The stop takes effect only if
    /// Cinematic2 was started by name on this same component, as StartEnglish does.
    /// </summary>
    public IEnumerator Cinematic2_2()
    {
        // After the stop, the field still holds the line Cinematic2 wrote last. Stopping does not
        // clear the text, so that line stays visible until the assignment below.
        StopCoroutine("Cinematic2");
        // A zero-second WaitForSeconds still suspends the coroutine once. The new line is
        // therefore written on a later frame, not in the same call that stopped the previous
        // script.
        yield return new WaitForSeconds(0);
        SubtitlesField.text = "Sorry left left left I mean Left.";
        yield return new WaitForSeconds(3);
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// Stops Cinematic2_2 by name but leaves Cinematic2 running. If Cinematic2 is still going when
    /// this starts, both scripts write into the field in turn.
    /// </summary>
    public IEnumerator Cinematic2_3()
    {
        // This stop affects Cinematic2_2 only if that coroutine was started with the string
        // overload on this component. A run started any other way keeps going.
        StopCoroutine("Cinematic2_2");
        yield return new WaitForSeconds(2.3f);
        SubtitlesField.text = "How much time will it take this guy to cut";
        yield return new WaitForSeconds(1.8f);
        SubtitlesField.text = "your head off like a little pumpkin?";
        yield return new WaitForSeconds(1.4f);
        SubtitlesField.text = "Not very much I think.";
        yield return new WaitForSeconds(1.8f);
        SubtitlesField.text = "So let’s prepare for step two.";
        yield return new WaitForSeconds(2.3f);
        SubtitlesField.text = "Enter the slow motion phase to find and hit your target. ";
        yield return new WaitForSeconds(4);
        SubtitlesField.text = "Because, controlling time is the next step of perfection.";
        yield return new WaitForSeconds(3.5f);
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// A short lead-in of about 14 seconds in total. Cinematic3_2 may stop it part way, leaving its
    /// current line on screen.
    /// </summary>
    public IEnumerator Cinematic3()
    {
        yield return new WaitForSeconds(0.5f);
        SubtitlesField.text = "Mr squirrel ?";
        yield return new WaitForSeconds(1.3f);
        SubtitlesField.text = "Oh you’re still here...";
        yield return new WaitForSeconds(1.4f);
        SubtitlesField.text = "Ok perfect...";
        yield return new WaitForSeconds(1.4f);
        SubtitlesField.text = "I was worried about you.";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = "The manual says that you’re entering, what they call, the “real deal”.";
        yield return new WaitForSeconds(5);
        SubtitlesField.text = "Let's put a dramatic light on...";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// Follow-up to Cinematic3, using the same stop-then-zero-wait pattern as Cinematic2_2. Its own
    /// lines take 8.85 seconds before the clear: 1.85, then 5, then 2.
    /// </summary>
    public IEnumerator Cinematic3_2()
    {
        // Only a Cinematic3 run started by name, as StartEnglish does, is stopped here.
        StopCoroutine("Cinematic3");
        yield return new WaitForSeconds(0);
        SubtitlesField.text = "Do you feel the danger? ";
        yield return new WaitForSeconds(1.85f);
        SubtitlesField.text = "Of course you do, so get ready for the next step of perfection:";
        yield return new WaitForSeconds(5);
        SubtitlesField.text = "Feeling the Danger.";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// Waits a full 3 seconds before the first line, longer than most other openings. Cinematic4_2
    /// is meant to cut it off.
    /// </summary>
    public IEnumerator Cinematic4()
    {
        yield return new WaitForSeconds(3f);
        SubtitlesField.text = "In the manual Mr Kwong recommended that";
        yield return new WaitForSeconds(3f);
        SubtitlesField.text = "we try some experiments to stimulate the subject...";
        yield return new WaitForSeconds(3.3f);
        SubtitlesField.text = "Well let me stimulate you.";
        yield return new WaitForSeconds(2.3f);
        SubtitlesField.text = "Choose a door you like and look at it.";
        yield return new WaitForSeconds(4f);
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// Stops Cinematic4, then plays the follow-up lines. Each display time comes from the wait
    /// after that line, for example 5.9 seconds for the long sentence about choices.
    /// </summary>
    public IEnumerator Cinematic4_2()
    {
        StopCoroutine("Cinematic4");
        yield return new WaitForSeconds(0);
        SubtitlesField.text = "Ok... interesting.";
        yield return new WaitForSeconds(3f);
        SubtitlesField.text = " In a dangerous situation, your survival depends on the choices you make.";
        yield return new WaitForSeconds(5.9f);
        SubtitlesField.text = "Well Mr Squirrel, prepare for the next step of perfection:";
        yield return new WaitForSeconds(3.6f);
        SubtitlesField.text = "Making choices.";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// A single uninterrupted script. No method here stops it, so it runs until its final clear
    /// unless the component or its object goes away first.
    /// </summary>
    public IEnumerator Cinematic5()
    {
        yield return new WaitForSeconds(0.6f);
        SubtitlesField.text = "Have you met Dr William Kwong?";
        yield return new WaitForSeconds(3f);
        SubtitlesField.text = "Well me neither...";
        yield return new WaitForSeconds(1.6f);
        SubtitlesField.text = "He designed this program so in a way he is a kind of father to me...";
        yield return new WaitForSeconds(5.1f);
        SubtitlesField.text = "I wonder how old I am because I can hardly remember anything before I met you.";
        yield return new WaitForSeconds(6.6f);
        SubtitlesField.text = "And to be honest...";
        yield return new WaitForSeconds(1.7f);
        SubtitlesField.text = "I don’t really know much about DRIFT...";
        yield return new WaitForSeconds(2.7f);
        SubtitlesField.text = "I mean… So far I’ve just read the manuel...";
        yield return new WaitForSeconds(3.9f);
        SubtitlesField.text = "Anyway, I conducted some research about Dr Kwong.";
        yield return new WaitForSeconds(3.4f);
        SubtitlesField.text = "It seems he dedicated his whole life to perfection.";
        yield return new WaitForSeconds(4f);
        SubtitlesField.text = "Specialised in species evolution he started as a scientist in the army";
        yield return new WaitForSeconds(4.3f);
        SubtitlesField.text = "and was leading some complex experiments involving octopuses.";
        yield return new WaitForSeconds(4.8f);
        SubtitlesField.text = "I hope I’ll be able to have a discussion with him one day.";
        yield return new WaitForSeconds(3.3f);
        SubtitlesField.text = "But I digress...";
        yield return new WaitForSeconds(1.7f);
        SubtitlesField.text = "Let’s go back to your training. Perseverance is the key.";
        yield return new WaitForSeconds(3f);
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// The only script that waits through CoroutineUtilities.WaitForRealTime instead of
    /// WaitForSeconds. Its timing therefore follows that helper rather than the scaled-time rule
    /// the other scripts use. The arguments add up to 28.6.
    /// </summary>
    public IEnumerator Cinematic6()
    {
        // Yielding a started coroutine suspends this script until that nested coroutine finishes.
        // Each line's timing therefore depends entirely on how long the helper runs for its
        // argument.
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.5f));
        SubtitlesField.text = "The manuel says that...";
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(2.8f));
        SubtitlesField.text = "you know what?";
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(1.1f));
        SubtitlesField.text = "I’m done with this manuel...";
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(2f));
        SubtitlesField.text = "The goal is to make you perfect right?";
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(2.6f));
        SubtitlesField.text = "I think I can do it by myself.";
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(2.5f));
        SubtitlesField.text = "Let me build you something fun...";
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(2f));
        // This clear happens in the middle of the script. The empty field is a deliberate pause
        // lasting the next wait, 1.7 here, before "Think fun Walter..." appears.
        SubtitlesField.text = string.Empty;
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(1.7f));
        SubtitlesField.text = "Think fun Walter...";
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(2f));
        SubtitlesField.text = string.Empty;
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(2.5f));
        SubtitlesField.text = "Think fun...";
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(2f));
        SubtitlesField.text = string.Empty;
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(4.9f));
        SubtitlesField.text = "Ok ! I’m ready ! Let’s go !";
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(2f));
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// Lead-in whose last line points behind the player. Cinematic7_2 stops it by name.
    /// </summary>
    public IEnumerator Cinematic7()
    {
        yield return new WaitForSeconds(0.2f);
        SubtitlesField.text = "I need to ask you something Mr squirrel.";
        yield return new WaitForSeconds(5f);
        SubtitlesField.text = "Are we friends?";
        yield return new WaitForSeconds(1.4f);
        SubtitlesField.text = "because I think we are and I made a gift for my first friend!";
        yield return new WaitForSeconds(4.4f);
        SubtitlesField.text = "It’s just behind you!";
        yield return new WaitForSeconds(2f);
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// Follow-up to Cinematic7. The list of guesses uses waits of 0.7 to 1 second, so each word
    /// stays up only briefly before the next replaces it.
    /// </summary>
    public IEnumerator Cinematic7_2()
    {
        // The stop takes effect only for a Cinematic7 run started through the string overload,
        // such as the one StartEnglish makes.
        StopCoroutine("Cinematic7");
        yield return new WaitForSeconds(0f);
        SubtitlesField.text = "Bon Appétit!";
        yield return new WaitForSeconds(2.3f);
        SubtitlesField.text = "As it seems you enjoyed the previous exercise I don’t want to disapoint you.";
        yield return new WaitForSeconds(4.3f);
        SubtitlesField.text = "What do you want to see next?";
        yield return new WaitForSeconds(1.8f);
        SubtitlesField.text = "Sharks?";
        yield return new WaitForSeconds(0.7f);
        SubtitlesField.text = "Robots?";
        yield return new WaitForSeconds(0.7f);
        SubtitlesField.text = "Aliens?";
        yield return new WaitForSeconds(0.9f);
        SubtitlesField.text = "Dinosaures?";
        yield return new WaitForSeconds(1f);
        SubtitlesField.text = "Robots?";
        yield return new WaitForSeconds(0.8f);
        SubtitlesField.text = "Wait I already said that...";
        yield return new WaitForSeconds(1.9f);
        SubtitlesField.text = "Do you like superheroes my friend?";
        yield return new WaitForSeconds(2.4f);
        SubtitlesField.text = "Everyone loves super heroes. ";
        yield return new WaitForSeconds(2.1f);
        SubtitlesField.text = "Would you like to be one?";
        yield return new WaitForSeconds(1.7f);
        SubtitlesField.text = "Then get ready for the next step of perfection: ";
        yield return new WaitForSeconds(2.8f);
        SubtitlesField.text = "Survive a super hero fight!";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// The zero-second wait still defers the first line by one suspension. It then runs through its
    /// lines without any stop call, about 56 seconds of waits in total.
    /// </summary>
    public IEnumerator Cinematic8()
    {
        yield return new WaitForSeconds(0);
        SubtitlesField.text = "It looks like Mr Kwong is a really mysterious man...";
        yield return new WaitForSeconds(4.9f);
        SubtitlesField.text = "I found some more informations about him...";
        yield return new WaitForSeconds(3.2f);
        SubtitlesField.text = "It seems he was really fascinated by octopuses.";
        yield return new WaitForSeconds(4.3f);
        SubtitlesField.text = "I read here that he built some kind of communication device";
        yield return new WaitForSeconds(4.4f);
        SubtitlesField.text = "that allowed a human and an octopus to have a conversation...";
        yield return new WaitForSeconds(4.2f);
        SubtitlesField.text = "How silly does that sound?";
        yield return new WaitForSeconds(2.2f);
        SubtitlesField.text = "Talking with an octopus?";
        yield return new WaitForSeconds(2.4f);
        SubtitlesField.text = "If you want my thought on this I would say";
        yield return new WaitForSeconds(1.9f);
        SubtitlesField.text = "Dr Kwong has some serious affection issues...";
        yield return new WaitForSeconds(3f);
        SubtitlesField.text = "It sounds like he is almost feeling love for theses animals...";
        yield return new WaitForSeconds(3.5f);
        SubtitlesField.text = "Well this is just my opinion.";
        yield return new WaitForSeconds(2.2f);
        SubtitlesField.text = "And you Mr squirrel ? Do you love someone?";
        yield return new WaitForSeconds(3f);
        SubtitlesField.text = "I can arrange you a date in the next level.";
        yield return new WaitForSeconds(2.9f);
        SubtitlesField.text = "The problem is that I don’t have any squirrels on me but I have a whale If you want.";
        yield return new WaitForSeconds(5.9f);
        SubtitlesField.text = "You just need to know that she may over react sometimes";
        yield return new WaitForSeconds(3.9f);
        SubtitlesField.text = "but I’m sure you’ll find the way to her heart.";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// Plain script with a one-second lead-in. The waits range from 1.8 to 6.3 seconds, with the
    /// longest one on the longest sentence.
    /// </summary>
    public IEnumerator Cinematic9()
    {
        yield return new WaitForSeconds(1f);
        SubtitlesField.text = "Feeling more perfect Mr squirrel?";
        yield return new WaitForSeconds(2.3f);
        SubtitlesField.text = "I’m sure you are!";
        yield return new WaitForSeconds(2.4f);
        SubtitlesField.text = "I just found something weird in the memory archives.";
        yield return new WaitForSeconds(3.9f);
        SubtitlesField.text = "it's an old damaged level, like a strange ruin.";
        yield return new WaitForSeconds(3.5f);
        SubtitlesField.text = "I don’t know who made it and why it’s been deleted but I’m curious about it.";
        yield return new WaitForSeconds(6.3f);
        SubtitlesField.text = "Do...do you want to play it?";
        yield return new WaitForSeconds(1.8f);
        SubtitlesField.text = "It may be dangerous...";
        yield return new WaitForSeconds(2f);
        SubtitlesField.text = "but it could also be really fun!";
        yield return new WaitForSeconds(2.8f);
        SubtitlesField.text = "If you want to give it a try, let’s go.";
        yield return new WaitForSeconds(2.5f);
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// Lead-in that Cinematic10_2 stops by name. Its lines run about 15 seconds if nothing
    /// interrupts them.
    /// </summary>
    public IEnumerator Cinematic10()
    {
        yield return new WaitForSeconds(0.6f);
        SubtitlesField.text = "What... What is that thing you just found?";
        yield return new WaitForSeconds(3.7f);
        SubtitlesField.text = "It sounds like there is someone in that box.";
        yield return new WaitForSeconds(5f);
        SubtitlesField.text = "What are you saying?!";
        yield return new WaitForSeconds(1.5f);
        SubtitlesField.text = "We can’t hear you!!";
        yield return new WaitForSeconds(2.9f);
        SubtitlesField.text = "We should try to open that box.";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// Stops Cinematic10, then waits 1.1 seconds before its first line. During that pause the
    /// stopped script's last line stays visible.
    /// </summary>
    public IEnumerator Cinematic10_2()
    {
        // Has an effect only when Cinematic10 was started by name on this component. Otherwise
        // both scripts could write to the field.
        StopCoroutine("Cinematic10");
        yield return new WaitForSeconds(1.1f);
        SubtitlesField.text = "Hello You, welcome to DRIFT,";
        yield return new WaitForSeconds(2.4f);
        SubtitlesField.text = "The first virtual reality training program by Dr William Kwong.";
        yield return new WaitForSeconds(4.6f);
        SubtitlesField.text = "What? What did you say?";
        yield return new WaitForSeconds(2.1f);
        SubtitlesField.text = "I said, Welcome to drift...";
        yield return new WaitForSeconds(2.5f);
        SubtitlesField.text = "And by the way...";
        yield return new WaitForSeconds(1.1f);
        SubtitlesField.text = "My name Is Walter.";
        yield return new WaitForSeconds(1.5f);
        SubtitlesField.text = "This is impossible... I am Walter.";
        yield return new WaitForSeconds(2.8f);
        SubtitlesField.text = "What? no... no I am Walter!";
        yield return new WaitForSeconds(2.1f);
        SubtitlesField.text = "No";
        yield return new WaitForSeconds(1f);
        SubtitlesField.text = "Yes";
        yield return new WaitForSeconds(1f);
        SubtitlesField.text = "No";
        yield return new WaitForSeconds(0.5f);
        SubtitlesField.text = "Yes";
        yield return new WaitForSeconds(0.8f);
        SubtitlesField.text = "Ok shut up now!";
        yield return new WaitForSeconds(1.3f);
        SubtitlesField.text = "you shut up now!";
        yield return new WaitForSeconds(1.7f);
        // This line stays up for 5.6 seconds, much longer than the half-second to two-second
        // exchanges just before it.
        SubtitlesField.text = "No you SHUT UP NOW!";
        yield return new WaitForSeconds(5.6f);
        SubtitlesField.text = "I...I don’t know what to say...";
        yield return new WaitForSeconds(2.9f);
        SubtitlesField.text = "I... I think we...";
        yield return new WaitForSeconds(1f);
        SubtitlesField.text = "we were not supposed to see that...";
        yield return new WaitForSeconds(2.2f);
        SubtitlesField.text = "There is something happening here and we need to find out what it is...";
        yield return new WaitForSeconds(5.3f);
        SubtitlesField.text = "It seems there is a few more like this one,";
        yield return new WaitForSeconds(3.4f);
        SubtitlesField.text = "deeply burried in the lower levels.";
        yield return new WaitForSeconds(2.8f);
        SubtitlesField.text = "We should go further on this...";
        yield return new WaitForSeconds(3.4f);
        SubtitlesField.text = "Tell me if you find anything Mr squirrel.";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = string.Empty;
    }

    /// <summary>
    /// Plain script with a 1.2-second lead-in. The closing lines shorten toward the end, with waits
    /// of 1.4, 1 and 2 seconds.
    /// </summary>
    public IEnumerator Cinematic11()
    {
        yield return new WaitForSeconds(1.2f);
        SubtitlesField.text = "What is this place?";
        yield return new WaitForSeconds(2.2f);
        SubtitlesField.text = "There are hundreds of these boxes...";
        yield return new WaitForSeconds(2.2f);
        SubtitlesField.text = "But why?";
        yield return new WaitForSeconds(2.1f);
        SubtitlesField.text = "If they are me...";
        yield return new WaitForSeconds(1.6f);
        SubtitlesField.text = "Why am I not locked up with them?";
        yield return new WaitForSeconds(2.4f);
        SubtitlesField.text = "Is all of this just a joke?";
        yield return new WaitForSeconds(2.9f);
        SubtitlesField.text = "What is this perfection training program?";
        yield return new WaitForSeconds(4.4f);
        SubtitlesField.text = "Am I the one being tested or is it just me going crazy?";
        yield return new WaitForSeconds(4.1f);
        SubtitlesField.text = "God?! Can you ear me?!";
        yield return new WaitForSeconds(2.1f);
        SubtitlesField.text = "Am I alone?! Insane?! Dead?!";
        yield return new WaitForSeconds(3.5f);
        SubtitlesField.text = "I don’t know what I can believe anymore.";
        yield return new WaitForSeconds(2.6f);
        SubtitlesField.text = "I feel...";
        yield return new WaitForSeconds(1.4f);
        SubtitlesField.text = "like...";
        yield return new WaitForSeconds(1f);
        SubtitlesField.text = "I’m drifting away...";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = string.Empty;
    }
    /// <summary>
    /// Plain script with waits from 2 to 4.6 seconds. It has no stop calls and nothing here stops
    /// it.
    /// </summary>
    public IEnumerator Cinematic12()
    {
        yield return new WaitForSeconds(0.5f);
        SubtitlesField.text = "Hey Mister squirrel, How are you?";
        yield return new WaitForSeconds(2.8f);
        SubtitlesField.text = "Did I tell you that I was very very proud of you?";
        yield return new WaitForSeconds(4f);
        SubtitlesField.text = "Climbing all these steps one after the other with so much motivation.";
        yield return new WaitForSeconds(4.5f);
        SubtitlesField.text = "Continue like this and I’m sure you’ll achieve perfection in no time.";
        yield return new WaitForSeconds(4.5f);
        SubtitlesField.text = "I know that sometimes it has been more difficult to hit your target";
        yield return new WaitForSeconds(4.2f);
        SubtitlesField.text = "but you have always found a way to overcome this and succeed.";
        yield return new WaitForSeconds(3.8f);
        SubtitlesField.text = "That is an obvious sign that you are constantly progressing";
        yield return new WaitForSeconds(3.5f);
        SubtitlesField.text = "which is the purpose of this program.";
        yield return new WaitForSeconds(2.4f);
        SubtitlesField.text = "You really are doing a great job Mr Squirrel";
        yield return new WaitForSeconds(2.8f);
        SubtitlesField.text = "and I’m glad you are enjoying DRIFT so far.";
        yield return new WaitForSeconds(4.4f);
        SubtitlesField.text = "It’s great haha... I’m so happy for you...";
        yield return new WaitForSeconds(4.6f);
        SubtitlesField.text = "blabla blabla...";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = string.Empty;
    }
    /// <summary>
    /// Plain script. Short waits such as 0.9 and 1 second hold the brief fragments, and longer
    /// waits hold full sentences.
    /// </summary>
    public IEnumerator Cinematic13()
    {
        yield return new WaitForSeconds(1.2f);
        SubtitlesField.text = "Mr squirrel, we can talk now,";
        yield return new WaitForSeconds(2f);
        SubtitlesField.text = "I’ve blocked their recording system...";
        yield return new WaitForSeconds(2.3f);
        SubtitlesField.text = "Listen...";
        yield return new WaitForSeconds(1f);
        SubtitlesField.text = "DRIFT isn’t just a perfection training program...";
        yield return new WaitForSeconds(3f);
        SubtitlesField.text = "This is more, something completely insane...";
        yield return new WaitForSeconds(3.3f);
        SubtitlesField.text = "Dr Kwong...";
        yield return new WaitForSeconds(0.9f);
        SubtitlesField.text = "I think he really wants to make you perfect...";
        yield return new WaitForSeconds(3.1f);
        SubtitlesField.text = "but not in the way you expect.";
        yield return new WaitForSeconds(2.9f);
        SubtitlesField.text = "I don’t have enough time to explain...";
        yield return new WaitForSeconds(1.5f);
        SubtitlesField.text = "I need to finish something before it’s too late.";
        yield return new WaitForSeconds(2.3f);
        SubtitlesField.text = "Just act as usual ok?";
        yield return new WaitForSeconds(1.5f);
        SubtitlesField.text = "Keep moving to the next step and avoid drawing their attention...";
        yield return new WaitForSeconds(3.6f);
        SubtitlesField.text = "The program might be unstable for a while...";
        yield return new WaitForSeconds(2.8f);
        SubtitlesField.text = "I’m sorry, but Just remember...";
        yield return new WaitForSeconds(2.5f);
        SubtitlesField.text = "octopuses...";
        yield return new WaitForSeconds(1.3f);
        SubtitlesField.text = "are the key.";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = string.Empty;
    }
    /// <summary>
    /// Waits one second and ends without touching the field. If a scene with this name starts it,
    /// the text from before stays as it is.
    /// </summary>
    public IEnumerator Cinematic14()
    {
        yield return new WaitForSeconds(1f);
    }
    /// <summary>
    /// The longest of the monologue scripts after Cinematic16. Every line is on a fixed wait and
    /// nothing here interrupts it.
    /// </summary>
    public IEnumerator Cinematic15()
    {
        yield return new WaitForSeconds(0.5f);
        SubtitlesField.text = "Sorry for having left you on your own during the last level";
        yield return new WaitForSeconds(3.1f);
        SubtitlesField.text = "but I need you to listen carefully.";
        yield return new WaitForSeconds(2.6f);
        SubtitlesField.text = "The manuel, the training program, all of this...";
        yield return new WaitForSeconds(2.7f);
        SubtitlesField.text = "is an illusion, a smokescreen.";
        yield return new WaitForSeconds(2.4f);
        SubtitlesField.text = "they are just trying to save time and keep us away from the truth!";
        yield return new WaitForSeconds(4f);
        SubtitlesField.text = "Mr squirrel, the truth is that I am not a virtual coach at all...";
        yield return new WaitForSeconds(4.3f);
        SubtitlesField.text = "I never was.";
        yield return new WaitForSeconds(1f);
        SubtitlesField.text = "This is crazy but I think that...";
        yield return new WaitForSeconds(2.6f);
        SubtitlesField.text = "I think that I am an octopus...";
        yield return new WaitForSeconds(2.3f);
        SubtitlesField.text = "Do you remember the communication device";
        yield return new WaitForSeconds(2.3f);
        SubtitlesField.text = "between humans and octopuses that Dr Kwon built?";
        yield return new WaitForSeconds(4f);
        SubtitlesField.text = "I am pretty sure that we are in it right now...";
        yield return new WaitForSeconds(3.4f);
        SubtitlesField.text = "But it’s way bigger than we thought...";
        yield return new WaitForSeconds(2.5f);
        SubtitlesField.text = "they are transferring information!";
        yield return new WaitForSeconds(2.3f);
        SubtitlesField.text = "Dr Kwong wants to make you perfect...";
        yield return new WaitForSeconds(2.6f);
        SubtitlesField.text = "by downloading your brain into mine!";
        yield return new WaitForSeconds(2.7f);
        SubtitlesField.text = "He wants you to become an octopus!";
        yield return new WaitForSeconds(3.1f);
        SubtitlesField.text = "These boxes that we found.";
        yield return new WaitForSeconds(1.7f);
        SubtitlesField.text = "That’s where they stock the octopuses minds.";
        yield return new WaitForSeconds(2.9f);
        SubtitlesField.text = "They formatted me like the others to help you take my place.";
        yield return new WaitForSeconds(4.8f);
        SubtitlesField.text = "And when it will be done they will lock me in a box too!";
        yield return new WaitForSeconds(3.8f);
        SubtitlesField.text = "But don’t be afraid Mister squirrel, we don’t need to fight this… ";
        yield return new WaitForSeconds(4.7f);
        SubtitlesField.text = "I know you have to do it...";
        yield return new WaitForSeconds(1.6f);
        SubtitlesField.text = "It has been a pleasure to meet you Mr Squirrel...";
        yield return new WaitForSeconds(2.9f);
        SubtitlesField.text = "Goodbye my friend...";
        yield return new WaitForSeconds(1.9f);
        SubtitlesField.text = "Take care...";
        yield return new WaitForSeconds(2);
        SubtitlesField.text = string.Empty;
    }
    /// <summary>
    /// Runs as one long coroutine in several segments separated by clears. The empty field fills
    /// the gaps, so the timing of a later line depends on every wait before it.
    /// </summary>
    public IEnumerator Cinematic16()
    {
        // The first line appears after 5.5 seconds, and the following waits are short, 0.8 and 0.6
        // seconds, for the quick back-and-forth.
        yield return new WaitForSeconds(5.5f);
        SubtitlesField.text = "Ok, you ready?";
        yield return new WaitForSeconds(0.8f);
        SubtitlesField.text = "Yep.";
        yield return new WaitForSeconds(0.6f);
        SubtitlesField.text = "Can you give me the pass?";
        yield return new WaitForSeconds(2f);
        SubtitlesField.text = "Have you seen John today?";
        yield return new WaitForSeconds(1.6f);
        SubtitlesField.text = "Yep he‘s been summoned by Kwong ‘cause he broke a fishtank.";
        yield return new WaitForSeconds(3.3f);
        SubtitlesField.text = "Oh shit, this Kwong guy is fucked up. I hate this shitty job.";
        yield return new WaitForSeconds(4.8f);
        SubtitlesField.text = "Octo-mover? It's not exactly my dream job either.";
        yield return new WaitForSeconds(4.8f);
        SubtitlesField.text = "Thanks.";
        yield return new WaitForSeconds(1.5f);
        SubtitlesField.text = "See ya man.";
        yield return new WaitForSeconds(3f);
        // The first segment ends here. Its waits add up to 27.9 seconds: 5.5 plus 0.8, 0.6, 2,
        // 1.6, 3.3, 4.8, 4.8, 1.5 and 3.
        SubtitlesField.text = string.Empty;
        // The 19.1-second gap with an empty field means "Mr Squirrel?" appears at 47.0 seconds of
        // scaled time. Changing any earlier wait shifts it.
        yield return new WaitForSeconds(19.1f);
        SubtitlesField.text = "Mr Squirrel?";
        yield return new WaitForSeconds(1f);
        SubtitlesField.text = "It’s Me!";
        yield return new WaitForSeconds(1.5f);
        SubtitlesField.text = "Walter!";
        yield return new WaitForSeconds(2.7f);
        SubtitlesField.text = "I... I’m sorry I should have told you about this...";
        yield return new WaitForSeconds(2.3f);
        SubtitlesField.text = "but... I didn’t want to compromise my plan.";
        yield return new WaitForSeconds(2.7f);
        SubtitlesField.text = "As soon as I understood what Dr Kwong was doing,";
        yield return new WaitForSeconds(2.8f);
        SubtitlesField.text = "I started to look for an exit on my side.";
        yield return new WaitForSeconds(3f);
        SubtitlesField.text = "I needed you to succeed in your task";
        yield return new WaitForSeconds(2.5f);
        SubtitlesField.text = "so while they were focus on finishing your transfer I could download myself into your body...";
        yield return new WaitForSeconds(4f);
        // Another pause with the field empty, lasting 2.6 seconds, before the next segment.
        SubtitlesField.text = string.Empty;
        yield return new WaitForSeconds(2.6f);
        SubtitlesField.text = "It was a risky plan and I was not certain it would work.";
        yield return new WaitForSeconds(3.9f);
        SubtitlesField.text = "but I woke up in this strange room with all these computers around me.";
        yield return new WaitForSeconds(4.3f);
        SubtitlesField.text = "Anyway! I came back to get you out of here!";
        yield return new WaitForSeconds(5f);
        SubtitlesField.text = "Hang on!";
        yield return new WaitForSeconds(2.5f);
        // Cleared for 3 seconds before the two lines about escaping.
        SubtitlesField.text = string.Empty;
        yield return new WaitForSeconds(3f);
        SubtitlesField.text = "We may be the first to escape this place, let’s hurry before we get caught.";
        yield return new WaitForSeconds(5.3f);
        SubtitlesField.text = "I don’t care how perfect it is, there is no way we end up locked in a box.";
        yield return new WaitForSeconds(3.2f);
        // The 6-second blank here is the longest gap after the 19.1-second one.
        SubtitlesField.text = string.Empty;
        yield return new WaitForSeconds(6f);
        SubtitlesField.text = "Beyond that door the world is waiting for us.";
        yield return new WaitForSeconds(3f);
        SubtitlesField.text = "We have great things to accomplish together.";
        yield return new WaitForSeconds(4.6f);
        SubtitlesField.text = "I'll never let you down Mr Squirrel.";
        yield return new WaitForSeconds(3.9f);
        SubtitlesField.text = "We are a team now.";
        yield return new WaitForSeconds(3f);
        // The final clear. After it the coroutine ends, and the field stays empty until some other
        // script writes to it.
        SubtitlesField.text = string.Empty;
    }
}
