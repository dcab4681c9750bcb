/*
 * Builds a fixed bank of football quiz questions in memory and gives them to the shared question
 * store in one call. Some topic lists are declared first. Each question is then built from its
 * prompt, its answers and one of those lists, and appended to a local list. Most questions are
 * TextQuestion instances with a single answer flagged true. A few add extra answers flagged false,
 * and one is a TrueFalseTextQuestion. Nothing reaches the store until the final AddQuestions call,
 * so if any constructor throws first, the store is never called.
 */
using System.Collections.Generic;
using QuizGameFramework.GameObjects.Questions;

namespace QuizGameFramework.GameObjects.QuestionSet
{
    /// <summary>
    /// Static holder with no fields of its own. Its only member is the loader below, so callers use
    /// it without creating an instance.
    /// </summary>
    public static class RetroGamesQuestionsSet1
    {
        /// <summary>
        /// Each call builds new topic lists, new question objects and a new local list, then passes
        /// that list to the store. Calling it twice therefore gives the store a second, separate
        /// set of equal questions, and what happens to that second set is decided by the store. It
        /// must run before any code that expects these questions to be in the store reads from it.
        /// </summary>
        public static void AddQuestionsToStore() {
            // Base tag list of exactly FOOTBALL, SPORT and ALL. Every other list below puts one
            // narrower tag first and then repeats these three. So every question in this set,
            // whichever list it gets, is tagged FOOTBALL, SPORT and ALL.
            List<QuestionTopic> Football_Easy = new List<QuestionTopic>
            {
                QuestionTopic.FOOTBALL,
                QuestionTopic.SPORT,
                QuestionTopic.ALL
            };

            // Questions about a single player use this list, which is where the FOOTBALL_PLAYERS
            // tag comes from. The same list object is passed to each question that names it, and
            // this method makes no copy per question. Editing the entries here changes the tags
            // supplied to all of those questions at once.
            List<QuestionTopic> Sport_Easy = new List<QuestionTopic>
            {
                QuestionTopic.FOOTBALL_PLAYERS,
                QuestionTopic.FOOTBALL,
                QuestionTopic.SPORT,
                QuestionTopic.ALL
            };

            // Adds FOOTBALL_TEAMS ahead of the shared three. It is given to the questions whose
            // expected answer is a club.
            List<QuestionTopic> SportTeam_Easy = new List<QuestionTopic>
            {
                QuestionTopic.FOOTBALL_TEAMS,
                QuestionTopic.FOOTBALL,
                QuestionTopic.SPORT,
                QuestionTopic.ALL
            };

            // Adds COUNTRY_NAME ahead of the shared three. It is used for questions answered with
            // a nation, such as winners, hosts and losing finalists.
            List<QuestionTopic> Country_Easy = new List<QuestionTopic>
            {
                QuestionTopic.COUNTRY_NAME,
                QuestionTopic.FOOTBALL,
                QuestionTopic.SPORT,
                QuestionTopic.ALL
            };

		    // Adds NATIONALITY ahead of the shared three. The tag a question receives comes only
		    // from the list passed to it, not from the form of its answer.
		    List<QuestionTopic> FootballPersonalityNationality_Easy = new List<QuestionTopic>
			{
				QuestionTopic.NATIONALITY,
				QuestionTopic.FOOTBALL,
				QuestionTopic.SPORT,
				QuestionTopic.ALL
			};

            // Adds NUMBERS ahead of the shared three. The questions that use it still store their
            // answers as digit strings such as "5", not as numeric values.
            List<QuestionTopic> Numbers_Easy = new List<QuestionTopic>
			{
				QuestionTopic.NUMBERS,
				QuestionTopic.FOOTBALL,
				QuestionTopic.SPORT,
				QuestionTopic.ALL
			};

            // Adds ANIMALS ahead of the shared three. Exactly one question below uses this list.
            List<QuestionTopic> Animals_Hard = new List<QuestionTopic>
			{
				QuestionTopic.ANIMALS,
				QuestionTopic.FOOTBALL,
				QuestionTopic.SPORT,
				QuestionTopic.ALL
			};

            // Adds COLOURS ahead of the shared three. Like the list above, it has a single user:
            // the question about a sweatshirt colour.
            List<QuestionTopic> Colours_Hard = new List<QuestionTopic>
			{
				QuestionTopic.COLOURS,
				QuestionTopic.FOOTBALL,
				QuestionTopic.SPORT,
				QuestionTopic.ALL
			};

            // Collects every question in construction order. The store receives them in this same
            // order in the single AddQuestions call at the end.
            var QuestionList = new List<Question>();

            // Typical shape of an entry: the prompt text, a named answers list holding one
            // QuestionAnswer flagged true, and a named topics list. Only one answer is supplied,
            // so this code gives the question no wrong options.
            QuestionList.Add(new TextQuestion.Question("Which country won the first world cup in 1930?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Uruguay", true),
                }, topics: Country_Easy)                
            );

            // Country answer written with periods, stored exactly as the string shown. Any
            // matching against player input uses this text as it stands.
            QuestionList.Add(new TextQuestion.Question("England's World Cup debut came in 1950, where they suffered an infamous 1-0 defeat by which nation?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("U.S.A.", true),
                }, topics: Country_Easy)
            );

            // Takes the nationality list, so the expected answer is an adjective of nationality
            // and the question is tagged NATIONALITY rather than COUNTRY_NAME.
            QuestionList.Add(new TextQuestion.Question("What nationality was Carlos Caszely who received the first ever World Cup red card in 1974?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Chilean", true),
                }, topics: FootballPersonalityNationality_Easy)
            );

            // Player question tagged through Sport_Easy, which gives it FOOTBALL_PLAYERS plus
            // FOOTBALL, SPORT and ALL.
            QuestionList.Add(new TextQuestion.Question("Which football player is famous for his 1986 'Hand of God'?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Diego Maradona", true),
                }, topics: Sport_Easy)
            );

            // The only true/false item in the set. The second positional argument is the correct
            // value, true here. The third is the topic list, passed by position rather than by
            // name. It takes Football_Easy, so it carries no tag narrower than FOOTBALL.
            QuestionList.Add(new TrueFalseTextQuestion.Question("Referees are allowed to stop games in Brazil 2014 due to hot weather?", 
                true, 
                Football_Easy)
            );

            // The answer is a country name, but this question takes the nationality list. It
            // therefore gets NATIONALITY and not COUNTRY_NAME, which shows that the tag follows
            // the list passed.
            QuestionList.Add(new TextQuestion.Question("In 2002, which country became the first semi-finalists from outside Europe and the Americas?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("South Korea", true),
                }, topics: FootballPersonalityNationality_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("Who is the only player to score a hat-trick in a World Cup Final?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Geoff Hurst", true),
                }, topics: Sport_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("Which team has demanded a jacuzzi in every room for their 2014 visit to in Brazil?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Japan", true),
                }, topics: Country_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("Which English goalkeeper has kept 10 clean sheets in World Cup games?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Peter Shilton", true),
                }, topics: Sport_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("Which country beat South Korea 9-0 in 1954, and El Salvador 10-1 in 1982?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Hungary", true),
                }, topics: Country_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("Who were the first host nation to go out in the first round?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("South Africa", true),
                }, topics: Country_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("Which German won the World Cup as both a player and a manager?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Franz Beckenbauer", true),
                }, topics: Sport_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("Which English goalkeeper made his world cup debut aged 39?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("David James", true),
                }, topics: Sport_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("Which French player has picked up four yellows and two red cards in three world cups?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Zinedine Zidane", true),
                }, topics: Sport_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("Which Italian won the World Cup aged 40?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Dino Zoff", true),
                }, topics: Sport_Easy)
            );

            // Numeric answer kept as the string "5". Whatever comparison the answer type does is
            // done on this text, not on a number built here.
            QuestionList.Add(new TextQuestion.Question("How many countries have hosted the world cup twice?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("5", true),
                }, topics: Numbers_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("In 2006, which English referee showed three yellow cards to the same Croatian player?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Graham Poll", true),
                }, topics: Sport_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("Which Manchester United player became the youngest player in world cup history in 1982?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Norman Whiteside", true),
                }, topics: Sport_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("Name the oldest goalscorer in World Cup history?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Roger Milla", true),
                }, topics: Sport_Easy)
            );

            // Age answer "17" is also stored as text and tagged NUMBERS through Numbers_Easy.
            QuestionList.Add(new TextQuestion.Question("How old was Pele when he won his first World Cup?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("17", true),
                }, topics: Numbers_Easy )
            );

            QuestionList.Add(new TextQuestion.Question("What was the name of the 1966 World Cup mascot?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("World Cup Willie", true),
                }, topics: Sport_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("How many goals did Holland score against Spain in their 2014 group match?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("5", true),
                }, topics: Numbers_Easy)
            );

            // One of only two questions here with wrong options. It has five answers, the true one
            // listed first, and exactly one of the five carries true.
            QuestionList.Add(new TextQuestion.Question("What was the name of the dog who found the Jules Rimet Trophy after its theft in 1966?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Pickles", true),
                    new QuestionAnswer("Fred", false),
                    new QuestionAnswer("Mook", false),
                    new QuestionAnswer("Boob", false),
                    new QuestionAnswer("Polly", false),
                }, topics: Sport_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("Who was the 1966 'golden boot' winner?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Ferreira Eusebio", true),
                }, topics: Sport_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("In which country was the 1978 tournament held?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Argentina", true),
                }, topics: Country_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("Who was England captain in Spain in 1982?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Mick Mills", true),
                }, topics: Sport_Easy)
            );

            // The second question with wrong options: four answers, and only the first is flagged
            // true. It uses Football_Easy, so, like the true/false item, it has no narrow tag.
            QuestionList.Add( new TextQuestion.Question("What was unusual about Hector Castro, who scored the winning goal for Uruguay in the 1930 World Cup?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("He had one arm", true),
                    new QuestionAnswer("He was homeless", false),
                    new QuestionAnswer("He had a unibrow", false),
                    new QuestionAnswer("He had three legs", false),
                }, topics: Football_Easy)
            );

            QuestionList.Add(new TextQuestion.Question("Which country lost in both the 1974 and 1978 finals?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Holland", true),
                }, topics: Country_Easy)
            );

            // Only user of Animals_Hard. Among the questions built here, it is the only one tagged
            // ANIMALS.
            QuestionList.Add(new TextQuestion.Question("What type of animal was the 1996 mascot Footix?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("rooster", true)
                }, topics: Animals_Hard)
            );

            QuestionList.Add(new TextQuestion.Question("Which player won the 2002 World Cup and also finished top scorer?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Ronaldo", true)
                }, topics: Sport_Easy)
            );

            // From this entry onward the single-answer lists have no trailing comma after their
            // element. C# accepts either form, so this changes nothing at run time.
            QuestionList.Add(new TextQuestion.Question("Which team moved into the light in 1997, following 99 years at Roker Park?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Sunderland", true)
                }, topics: SportTeam_Easy)
			);

            // Third and last user of Football_Easy, so this question carries only the three shared
            // tags.
            QuestionList.Add(new TextQuestion.Question("In which city is Estadio Centinario located which hosted the finals of first World Cup?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Montevideo", true)
                }, topics: Football_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Which Italian football club did Dennis Law once play for?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Torino", true)
                }, topics: SportTeam_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Which Argentinian star got to wear the No 10 jersey after the retirement of Maradona from the Argentinian squad?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Ariel Ortega", true)
                }, topics: Sport_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Paul Ince captained which football club from 1997 to 1999?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Liverpool", true)
                }, topics: SportTeam_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Which English striker scored a hat trick in the 1966 World Cup Final?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Geoff Hurst", true)
                }, topics: Sport_Easy)
			);

            // Club answer tagged FOOTBALL_TEAMS through SportTeam_Easy. This is the same list
            // instance already passed to the earlier club questions.
            QuestionList.Add(new TextQuestion.Question("Which Premiership club were the first to give up a shirt sponsorship fee - in order to promote a charity beween 2008/2010?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Aston Villa", true)
                }, topics: SportTeam_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Who scored the infamous 'Hand of God' goal?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Diego Maradona", true)
                }, topics: Sport_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("For which club did Scottish professional footballer Danny McGrain play?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Celtic", true)
                }, topics: SportTeam_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("In 1999, who was voted European Player of the Century?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Johan Cruyff", true)
                }, topics: Sport_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Which football club did English internationals Peter Shilton, John Gregory and Seth Johnson all once play for?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Derby County", true)
                }, topics: SportTeam_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Name the most Northerly Scottish Premiership Club?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Ross County", true)
                }, topics: SportTeam_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Which English League club did Ian Botham play for?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Scunthorpe United", true)
                }, topics: SportTeam_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Which English football team are nicknamed the 'Hornets'?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Watford", true)
                }, topics: SportTeam_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Which player turned TV pundit holds the record for the most career top-flight goals, with 357?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Jimmy Greaves", true)
                }, topics: Sport_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Name the only footballer to have played for Everton, Liverpool, Manchester City and Manchester United?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Peter Beardsley", true)
                }, topics: Sport_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Of all teams in the English leagues, which one has the shortest name?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Bury", true)
                }, topics: SportTeam_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("In football, who was nicknamed 'The Divine Ponytail'?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Roberto Baggio", true)
                }, topics: Sport_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Which former football manager and player is known as 'Mr Bojangles'?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Ron Atkinson", true)
                }, topics: Sport_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Who is the only Scottish player to have been named European Footballer of the Year?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Denis Law", true)
                }, topics: Sport_Easy)
			);

            // Third question in this set whose answer is "5". Each one has its own QuestionAnswer
            // object with equal text.
            QuestionList.Add(new TextQuestion.Question("How many football World Cups have been won by Brazil?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("5", true)
                }, topics: Numbers_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Who scored the first goal in the history of the Premier League?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Brian Deane", true)
                }, topics: Sport_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Which football team play at the KC Stadium?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Hull City", true)
                }, topics: SportTeam_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Which Scottish League football team are nicknamed the 'Gable Endies'?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Montrose", true)
                }, topics: SportTeam_Easy)
			);

            // Only user of Colours_Hard. The answer is stored exactly as written, with a leading
            // capital.
            QuestionList.Add(new TextQuestion.Question("What colour sweatshirt did Brian Clough always wear to matches?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Green", true)
                }, topics: Colours_Hard)
			);

            QuestionList.Add(new TextQuestion.Question("Who is second in the all-time Premiership League top goalscores' list?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Andy Cole", true)
                }, topics: Sport_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Who was Britian's first one million pound player?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Trevor Francis", true)
                }, topics: Sport_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Which team used to play at Filbert Street?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Leicester City", true)
                }, topics: SportTeam_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Matthew Le Tissier played for which team?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Southampton", true)
                }, topics: SportTeam_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Which English league team's name starts with 5 consonants?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Crystal Palace", true)
                }, topics: SportTeam_Easy)
			);
		    
            QuestionList.Add(new TextQuestion.Question("Which German club did Kevin Keegan play for?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Hamburger SV", true)
                }, topics: SportTeam_Easy)
			);

			QuestionList.Add(new TextQuestion.Question("Which club did Sir Alex Ferguson call 'a small club, with a small mentality' in 2009?",
				answers: new List<QuestionAnswer> {
					new QuestionAnswer("Manchester City", true)
				}, topics: SportTeam_Easy)
			);
		    
            // Count answer "3" stored as text and tagged NUMBERS, like the other questions that
            // use Numbers_Easy.
            QuestionList.Add(new TextQuestion.Question("How many Premier League titles have Arsenal won?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("3", true)
                }, topics: Numbers_Easy)
			);

			QuestionList.Add(new TextQuestion.Question("Which famous team were originally known as Newton Heath?",
				answers: new List<QuestionAnswer> {
					new QuestionAnswer("Manchester United", true)
				}, topics: SportTeam_Easy)
			);

            // Uses the nationality list, and the expected answer is an adjective of nationality
            // rather than a country name.
            QuestionList.Add(new TextQuestion.Question("What nationality is ex Fulham manager Martin Jol?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Dutch", true)
                }, topics: FootballPersonalityNationality_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Who is the English Premier League's all time leading goal scorer?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Alan Shearer", true)
                }, topics: Sport_Easy)
			);

            QuestionList.Add(new TextQuestion.Question("Who did Barcelona sell to Real Madrid for 60 million Euros in 2010?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Luis Figo", true)
                }, topics: Sport_Easy)
			);

		    QuestionList.Add(new TextQuestion.Question("Name the manager of the Wales national football team?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Chris Coleman", true)
                }, topics: Sport_Easy)
			);

            // Host-nation question tagged COUNTRY_NAME through Country_Easy, the same list used by
            // the other questions answered with a country.
            QuestionList.Add(new TextQuestion.Question("Which country hosted the 1970 World Cup?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Mexico", true)
                }, topics: Country_Easy)
			);

            // Last item appended. Once this Add returns the local list is complete, and it is not
            // touched again except by the store call below.
            QuestionList.Add(new TextQuestion.Question("Who did Miss McLoughlin marry in 2008?",
                answers: new List<QuestionAnswer> {
                    new QuestionAnswer("Wayne Rooney", true)
                }, topics: Sport_Easy)
			);
		    
			// Single hand-off of the whole list to the store. If any constructor above throws,
			// execution never reaches this line, and the store receives none of this set from this
			// call.
			QuestionsStore.AddQuestions(QuestionList);
        }
    }
}
